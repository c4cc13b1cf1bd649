// Stand-in for outside code: the fighters' blob-shadow projector in the fight scene. Only the
// type is named (a GamePlayingCtrl field); nothing is drawn.
using UnityEngine;

public class CharacterShadowTest : MonoBehaviour
{
}
