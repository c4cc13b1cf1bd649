// Stand-in for outside code: the fighters' blob-shadow projector in the fight scene. Only its
// enabled flag is used; nothing is drawn.
using UnityEngine;

public class CharacterShadowTest : MonoBehaviour
{
}
