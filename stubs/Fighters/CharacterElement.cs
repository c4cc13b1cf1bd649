// Stand-in for outside code: one equipment part of the character generator, which caches the part
// downloads. The model object itself (its Animation and bones) is built by the CharacterGenerator
// stand-in; no downloads exist here, so there is nothing to clear.
public class CharacterElement
{
	/// <summary>
	/// Frees the cached part downloads.
	/// </summary>
	public static void ClearWWWs()
	{
	}
}
