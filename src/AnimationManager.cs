using System.Collections.Generic;

/// <summary>
/// The animation tables AnimationInfoLoad fills: every clip by name, the combinations by ID, the
/// outburst direction lists, and the attacks grouped by kind and difficulty for the AI.
/// </summary>
public class AnimationManager
{
    public static string normalAtt = "normalAtt";
    public static string combineAtt = "combineAtt";
    public static string specialAtt = "specialAtt";

    public static Dictionary<string, AnimationParaBase> animationList = new Dictionary<string, AnimationParaBase>();
    public static Dictionary<int, AnimationParaCombineAttack> aniCombineList = new Dictionary<int, AnimationParaCombineAttack>();
    public static List<AniOutburst> outburstListCtrl = new List<AniOutburst>();
    public static Dictionary<string, Dictionary<int, List<AnimationParaBase>>> anmaitionKindsList = new Dictionary<string, Dictionary<int, List<AnimationParaBase>>>();

    /// <summary>
    /// Groups normal and special attacks from animationList, and the combinations, by difficulty.
    /// The three groups exist even when empty.
    /// </summary>
    public static void AssortAnimations()
    {
        anmaitionKindsList[normalAtt] = new Dictionary<int, List<AnimationParaBase>>();
        anmaitionKindsList[combineAtt] = new Dictionary<int, List<AnimationParaBase>>();
        anmaitionKindsList[specialAtt] = new Dictionary<int, List<AnimationParaBase>>();

        foreach (AnimationParaBase ani in animationList.Values)
        {
            switch (ani.animationKind)
            {
                case AnimationKind.NormalAttack:
                    AddToKind(normalAtt, ani);
                    break;
                case AnimationKind.SpecialAttack:
                    AddToKind(specialAtt, ani);
                    break;
            }
        }
        foreach (AnimationParaCombineAttack ani in aniCombineList.Values)
        {
            AddToKind(combineAtt, ani);
        }
    }

    static void AddToKind(string kind, AnimationParaBase ani)
    {
        if (!anmaitionKindsList[kind].ContainsKey(ani.difficulty))
        {
            anmaitionKindsList[kind].Add(ani.difficulty, new List<AnimationParaBase>());
        }
        anmaitionKindsList[kind][ani.difficulty].Add(ani);
    }
}
