/*
 * Sets or adds to a UISprite's fill amount and reports completion. A fill above 0.999 snaps to 1
 * and returns true, while any other fill, or a missing sprite, returns false.
 */
using UnityEngine;

public class UISpritRound : MonoBehaviour
{
    public UISprite sprite;
    public bool SetFillAmount(float fillAmount)
    {
        if (sprite == null)
        {
            return false;
        }
        sprite.fillAmount = fillAmount;
        if (sprite.fillAmount > 0.999f)
        {
            sprite.fillAmount = 1f;
            return true;
        }
        return false;
    }
    public bool AddFillAmount(float fillAmount)
    {
        if (sprite == null)
        {
            return false;
        }
        sprite.fillAmount += fillAmount;
        if (sprite.fillAmount > 0.999f)
        {
            sprite.fillAmount = 1f;
            return true;
        }
        return false;
    }
}
