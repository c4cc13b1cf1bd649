// Stand-in for outside code: the sword-trail script on a fighter's model. It holds its trail and
// is told the attack clip and frame span to draw the trail over; nothing is drawn.
using UnityEngine;

public class SwooshTest : MonoBehaviour
{
	public MeleeWeaponTrail _trail;

	/// <summary>
	/// Would draw the trail over the clip's frames (a null clip clears it); nothing is drawn.
	/// </summary>
	public void SetCurrentAnimation(AnimationClip animation, int startF, int endF)
	{
	}
}
