// Stand-in for outside code: the sword-trail script on a fighter's model. It keeps the attack clip
// and frame span it is given and lets the trail emit while one is set; nothing is drawn.
using UnityEngine;

public class SwooshTest : MonoBehaviour
{
	public MeleeWeaponTrail _trail;
	public AnimationClip currentAnimation;
	public int startFrame;
	public int endFrame;

	/// <summary>
	/// A null clip clears the trail.
	/// </summary>
	public void SetCurrentAnimation(AnimationClip animation, int startF, int endF)
	{
		currentAnimation = animation;
		startFrame = startF;
		endFrame = endF;
		if (_trail != null)
		{
			_trail.Emit = animation != null;
		}
	}
}
