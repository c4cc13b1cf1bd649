// Namespaces that some files import with `using` (CommonData in four AI states, InputDefinate in
// three player states, SkillInfo in GamePlayingCtrl). Every type those files use is also used by
// files without the import, so the types live in the global namespace and these stay empty.
namespace CommonData { }
namespace InputDefinate { }
namespace SkillInfo { }
