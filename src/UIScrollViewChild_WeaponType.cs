/*
 * Drives a fixed carousel of category items. Each frame it detects which item UICenterOnChild has
 * centered, tells uiWeapon about that category, and shrinks and fades the other items by their
 * distance from center. Start finds the parent panel and computes maxOffset. The left and right
 * buttons step the centered item through SetCenterOn, and SetCurrentCenterOn jumps to a given
 * category the same way. currentIndex follows whatever item Update last saw centered.
 */
using UnityEngine;

public class UIScrollViewChild_WeaponType : MonoBehaviour
{
    public UI_WeaponMain uiWeapon;
    public UICenterOnChild uiCenterOnChild;
    public UIScrollView uiScrollView;
    private float maxOffset;
    public Vector3 scaleCenter = Vector3.one;
    public Vector3 scaleMin = new Vector3(0.3f, 0.3f, 0.3f);
    public float alphaCenter = 1f;
    public float alphaMin = 0.3f;
    public int childsInvolved = 2;
    /// <summary>
    /// Set in the Inspector. Its order defines what left and right mean for currentIndex.
    /// </summary>
    public UIWeaponTypeItem[] uiWeaponItems;
    private Vector3[] startingScale = new Vector3[30];

    private GameObject currentCenterObject;
    private bool scrollViewIsHorizontal;
    private Vector3 mPanelLocalPos = new Vector3(0f, 0f, 0f);
    private UIPanel mPanel;
    private Transform dt;
    private Vector3 mPanelOffset = new Vector3(0f, 0f);

    void Start()
    {
        UpdateParas();
    }
    void Update()
    {
        if (mPanel == null)
            return;

        //iterate through all childs
        if (currentCenterObject != uiCenterOnChild.centeredObject)
        {
            for (int i = 0; i < uiWeaponItems.Length; i++)
            {
                if (uiCenterOnChild.centeredObject == uiWeaponItems[i].gameObject)
                {
                    // The found index also becomes currentIndex, so button steps start from the
                    // item the user dragged to.
                    currentCenterObject = uiCenterOnChild.centeredObject;

                    currentIndex = i;
                    uiWeapon.CurrentWeaponTypeCenter(uiWeaponItems[i].weaponType, false);

                    break;
                }
            }
        }
        Vector3 panelLocalPosition = dt.localPosition;
        for (int i = 0, childCount = uiWeaponItems.Length; i < childCount; i++)
        {
            float distance = scrollViewIsHorizontal ? Mathf.Abs(panelLocalPosition.x + uiWeaponItems[i].transform.localPosition.x)
                : Mathf.Abs(panelLocalPosition.y + uiWeaponItems[i].transform.localPosition.y);

            float percentage = 1 - (distance / maxOffset);
            if (percentage > 0)
            {
                uiWeaponItems[i].spriteFront.depth = Mathf.RoundToInt(percentage * 10f);
                // Only the front sprite's transform is scaled, leaving the item root at its own
                // scale.
                uiWeaponItems[i].spriteFront.transform.localScale = new Vector3(scaleMin.x + (scaleCenter.x - scaleMin.x) * percentage, scaleMin.y + (scaleCenter.y - scaleMin.y) * percentage, scaleMin.z + (scaleCenter.z - scaleMin.z) * percentage);
                uiWeaponItems[i].spriteFront.alpha = alphaMin + (alphaCenter - alphaMin) * percentage;
            }
            else
            {
                uiWeaponItems[i].spriteFront.depth = 0;
                uiWeaponItems[i].spriteFront.transform.localScale = scaleMin;
                // Past maxOffset, alpha keeps falling and is clamped at zero. With the defaults,
                // percentage -0.2 gives 0.3 - 0.14 = 0.16, and -0.5 gives -0.05, which is clamped
                // to 0.
                uiWeaponItems[i].spriteFront.alpha = Mathf.Max(0f, alphaMin + (alphaCenter - alphaMin) * percentage);
            }
        }
    }

    public void UpdateParas()
    {
        if (mPanel == null) mPanel = NGUITools.FindInParents<UIPanel>(gameObject);

        if (mPanel == null)
        {
            Debug.LogWarning(GetType() + " requires " + typeof(UIPanel) + " on a parent object in order to work", this);
            Destroy(this);
        }

        if (mPanel != null)
        {
            dt = mPanel.cachedTransform;
        }

        UIGrid uiGrid = GetComponent<UIGrid>();
        if (uiGrid == null)
        {
            Debug.LogWarning(GetType() + " requires " + typeof(UIGrid) + " object in order to work", this);
            Destroy(this);
        }

        //calculate the maxOffset twice the cellwidth/cellheight depending on the arrangement of the child objects
        if (uiGrid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            // For example, a horizontal grid with cellWidth 200 and childsInvolved 2 gives
            // maxOffset 400, so an item two cells away is drawn at minimum scale.
            maxOffset = uiGrid.cellWidth * childsInvolved;
            scrollViewIsHorizontal = true;
        }
        else
        {
            scrollViewIsHorizontal = false;
            maxOffset = uiGrid.cellHeight * childsInvolved;
        }
    }

    /// <summary>
    /// Stays -1 until Update first sees a centered item. At -1 the left button does nothing and the
    /// right button moves to item 0.
    /// </summary>
    private int currentIndex = -1;
    private void SetCenterOn(int index)
    {
        // Out-of-range indices are ignored rather than centered.
        if (index < 0 || index >= uiWeaponItems.Length)
        {
            return;
        }
        uiCenterOnChild.CenterOn(uiWeaponItems[index].gameObject.transform);
    }
    public void ClickedLeftButton()
    {
        if (currentIndex >= 0)
        {
            // Clamped at 0, so pressing left on the first item re-centers it.
            currentIndex = Mathf.Max(currentIndex - 1, 0);
            SetCenterOn(currentIndex);
        }
    }
    public void ClickedRightButton()
    {
        if (currentIndex <= uiWeaponItems.Length - 1)
        {
            // Clamped at the last item, so repeated presses at the end keep re-centering it.
            currentIndex = Mathf.Min(uiWeaponItems.Length - 1, currentIndex + 1);
            SetCenterOn(currentIndex);
        }
    }

    /// <summary>
    /// Centers on the first item with the given type, or on item 0 when no item matches.
    /// </summary>
    public void SetCurrentCenterOn(WeaponType _weaponType)
    {
        int idex = 0;
        for (int i = 0; i < uiWeaponItems.Length; i++)
        {
            if (uiWeaponItems[i].weaponType == _weaponType)
            {
                idex = i;
                break;
            }
        }
        SetCenterOn(idex);
    }

    /// <summary>
    /// Turns dragging and all item colliders on. DisableScrollAndButtons reverses both.
    /// </summary>
    public void EnableScrollAndButtons()
    {
        uiScrollView.enabled = true;
        for (int i = 0; i < uiWeaponItems.Length; i++)
        {
            uiWeaponItems[i].boxCollider.enabled = true;
        }
    }
    public void DisableScrollAndButtons()
    {
        uiScrollView.enabled = false;
        for (int i = 0; i < uiWeaponItems.Length; i++)
        {
            uiWeaponItems[i].boxCollider.enabled = false;
        }
    }
}
