/*
 * Forwards an animation clip and a frame range to swooshTest for the sword trail, but only for AI
 * players whose AssistCal check passes. OffSwordEffects clears it with a null clip.
 */
using UnityEngine;

public class PlayersEffectCtrl : MonoBehaviour
{
    public SwooshTest swooshTest;

    public void OnSwordEffects(AnimationClip currentAnimation, int startF, int endF,bool isAI)
    {
        if (isAI == true)
        {
            //条件限制
            if (AssistCal.CanPlayAISwordEffect() == false)
            {
                return;
            }
        }
        else
        {
            return;
        }
        swooshTest.SetCurrentAnimation(currentAnimation, startF, endF);
    }

    public void OffSwordEffects()
    {
        swooshTest.SetCurrentAnimation(null, 0, 0);
    }
}
