/*
 * Shows one slot of a gem bag row. InitItem reads the saved gem id for its bag slot and, if it is
 * positive, sets up the gem sprites and enables the button; otherwise it hides the gem sprite and
 * disables the button. Clicks and removals go up to the owning row with this slot's index, and the
 * other methods resize sprites for hover and drag or switch the selection highlight.
 */
using UnityEngine;

public class UI_WeaponInfoGemLineItem : MonoBehaviour 
{
    UI_WeaponInfoGemLine uiGemLine;
    public MyExampleDragDropItem uiDragItem;
    public UIButton buttonFront;
    public UIButton buttonBack;
    public UISprite spriteBack;
    public UISprite spriteFront;
    public UISprite spriteFrontBack;
    public int index;
    public int ID;
    public UI_TweenScaleRecover tweenScale;
  
    public void InitItem(UI_WeaponInfoGemLine _uiGemLine,int _index)
    {
        uiGemLine = _uiGemLine;
        index = _index;
        // Only ids above zero count as a gem; zero or less means the slot is empty.
        if (GameDataSave.GemBags[_index] > 0)
        {
            uiDragItem.gemInfo = GemInfoLoad.GetGemInfo(GameDataSave.GemBags[index]);
            ID = GameDataSave.GemBags[_index];
            // Both sprite name tables are indexed by the gem's ID.
            spriteFront.spriteName = ResourceString.UIGemSpriteName[uiDragItem.gemInfo.ID];
            buttonFront.normalSprite = spriteFront.spriteName;
            // Puts the gem sprite back at the centre of the slot.
            spriteFront.transform.localPosition = Vector3.zero;
            spriteFrontBack.spriteName = ResourceString.UIGemSpriteBackName[uiDragItem.gemInfo.ID];

            spriteFront.MakePixelPerfect();
            spriteFrontBack.MakePixelPerfect();

            uiDragItem.uiGemLineItem = this;
            buttonFront.isEnabled = true;
        }
        else
        {
            // GetItemHasGem later reads this hidden sprite as an empty slot.
            spriteFront.gameObject.SetActiveRecursively(false);
            buttonFront.isEnabled = false;
        }

        tweenScale.SetInitState();
        // The selection highlight always starts hidden; SetItemChoosed shows it.
        spriteFrontBack.gameObject.SetActiveRecursively(false);
    }
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(buttonFront.gameObject).onClick = ButtonOnClicked;
	}

    public void ButtonOnClicked(GameObject button)
    {
        if (button == buttonFront.gameObject)
        {
            uiGemLine.GemButtonClicked(index, ID);
        }
    }

    /// <summary>
    /// Reports a gem from the front sprite's active flag, not from the saved bag data.
    /// </summary>
    public bool GetItemHasGem()
    {
        bool result = true;
        if (spriteFront.gameObject.active == result)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SetItemChoosed(bool choosed)
    {
        if(choosed)
        {
            spriteFrontBack.gameObject.SetActiveRecursively(true);
        }
        else
        {
            spriteFrontBack.gameObject.SetActiveRecursively(false);
        }
    }

    public void SetButtonDrag(bool isDraging)
    {
        if (isDraging)
        {
            spriteFront.SetDimensions(70, 70);
        }
        else
        {
            // Ending a drag gives the sprite back its native size instead of a fixed one.
            spriteFront.MakePixelPerfect();
        }
    }

    public void SetButtonUnHover()
    {
        spriteBack.SetDimensions(56,42);
    }

    public void SetButtonHover()
    {
        spriteBack.SetDimensions(100,85 );
    }

    public void PlayGemsEffect()
    {
        tweenScale.PlayGemsEffect();  
    }

    public void RemoveGem()
    {
        uiGemLine.RemoveGem(index);
    }
}
