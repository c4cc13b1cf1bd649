/*
 * Pops up a combo count as one or two digit sprites and scales it in with a TweenScale. It keeps
 * the count on screen for ShowTime as counted by a FlexibleRealTimeRegulator, then scales it out
 * and deactivates. enableFinishFunc records whether the running tween is the scale-in or the
 * scale-out, because both end in the same InFinsihed callback.
 */
using UnityEngine;

public class UI_Fighting_HintsCombo : MonoBehaviour {
    public UISprite SpriteNum1;
    public UISprite SpriteNum2;
    public TweenScale tweenScale;
    
    FlexibleRealTimeRegulator realTimeRegulator = new FlexibleRealTimeRegulator();
    public float ShowTime = 1f;
    bool enableFinishFunc = true;

	void Awake()
	{
		EventDelegate.Add(tweenScale.onFinished, InFinsihed);
	}

	// Update is called once per frame
	void Update ()
    {
	    if(realTimeRegulator.IsTimeEnd())
        {
            // The regulator is disabled at once, so the out animation starts a single time rather
            // than every frame after the time ends.
            realTimeRegulator.DisableRegulator();
            this.PlayOutAnimation();
        }
	}

    public void SetHintsActive(bool active)
    {
        if (active)
        {
            // Stopping the timer keeps a hint activated this way on screen until
            // SetHintsActive(false) or a later Show.
            realTimeRegulator.DisableRegulator();
            this.gameObject.SetActiveRecursively(true);
            this.PlayInAnimation();
        }
        else
        {
        	this.gameObject.SetActiveRecursively(false);
        }
    }

    public void Show(UI_Fighting_HintsCtrl uiParent,int number)
    {
        this.gameObject.SetActiveRecursively(true);
        this.InitSprite(number);
        // Each Show restarts the timer, so a new combo extends the display.
        realTimeRegulator.ResetPeriodTime(ShowTime);
        this.PlayInAnimation();
    }

    void InitSprite(int num)
    {
        //小于10 只设第一个spriteNum
        //大于等于10小于100 设2个spriteNum
        //大于99 隐藏2个spriteNum
        if (num < 10)
        {
            // Example: 7 gives Combo7 with the second digit hidden, 47 gives Combo4 and Combo7,
            // and 120 hides both digits.
            this.SpriteNum1.spriteName = "Combo" + num.ToString();
            this.SpriteNum2.spriteName = string.Empty;
            this.SpriteNum2.gameObject.SetActiveRecursively(false);
        }
        else if (num < 100)
        {
            int num1 = num / 10;
            int num2 = num % 10;
            this.SpriteNum1.spriteName = "Combo" + num1.ToString();
            this.SpriteNum2.spriteName = "Combo" + num2.ToString();
        }
        else
        {
            this.SpriteNum1.gameObject.SetActiveRecursively(false);
            this.SpriteNum2.gameObject.SetActiveRecursively(false);
        }
    }

    public void PlayInAnimation()
    {
        this.enableFinishFunc = true; 
        if(this.tweenScale != null)
        {
            this.tweenScale.enabled = true;
            this.tweenScale.PlayForward();
            this.tweenScale.ResetToBeginning();
        }
    }
    public void InFinsihed()
    {
        // The scale-in ends with nothing to do. After PlayOutAnimation clears enableFinishFunc,
        // the end of the reversed tween deactivates the object.
        if (enableFinishFunc)
        {

        }
        else
        {
            this.gameObject.SetActiveRecursively(false);
        }
    }

    public void PlayOutAnimation()
    {
        this.enableFinishFunc = false;
        if (this.tweenScale != null)
        {
            this.tweenScale.enabled = true;
            this.tweenScale.PlayReverse();
        }
        else
        {
            // Without a tween, it deactivates immediately.
            this.gameObject.SetActiveRecursively(false);
        }
    }
}
