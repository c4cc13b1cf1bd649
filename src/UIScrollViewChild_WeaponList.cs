/*
 * Builds and animates a scrolling list of equipment items for one category, filtered to all, owned
 * or not-owned entries from saved data. CreatItems reads the saved IDs and resizes the pool of
 * item objects through CreatItemObjects. It then assigns sprites and calls UpdateParas to lay out
 * the grid and derive maxOffset, before centering the first item. Every frame, Update copies the
 * parent panel's clip x, reports the ID of a newly centered item to uiWeapon, and lets
 * SetPositionAndScale shrink and fade items by their distance from center. Only the first
 * SumNumber entries of uiWeaponItems are live.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIScrollViewChild_WeaponList : MonoBehaviour
{
    public UI_WeaponMain uiWeapon;
    public UICenterOnChild uiCenterOnChild;
    public UIScrollView uiScrollView;
    public UIPanel uiScrollPanel;

    public UIAtlas uiatlasWeapons;
    public UIAtlas uiatlasNormal;

    /// <summary>
    /// Distance from center at which an item reaches its minimum scale and alpha. UpdateParas sets
    /// it to one cell size times childsInvolved.
    /// </summary>
    private float maxOffset;
    /// <summary>
    /// Number of live item objects in uiWeaponItems. The loops here stop at this count rather than
    /// at the array length.
    /// </summary>
    public int SumNumber;

    /// <summary>
    /// Fixed pool of 30 slots. CreatItemObjects indexes it and startingScale directly, so a
    /// filtered list needs 30 or fewer items.
    /// </summary>
    public UIWeaponItem[] uiWeaponItems = new UIWeaponItem[30];
    public Vector3 scaleCenter = Vector3.one;
    public Vector3 scaleMin = new Vector3(0.3f, 0.3f, 0.3f);
    public float alphaCenter = 1f;
    public float alphaMin = 0.3f;
    public int childsInvolved = 2;
    /// <summary>
    /// The last centered item already reported. It is set to null after CreatItemObjects so that
    /// the next Update reports the new center.
    /// </summary>
    private GameObject currentCenterObject;
    private Vector3[] startingScale = new Vector3[30];
    private bool scrollViewIsHorizontal;
    private UIPanel mPanel;
    /// <summary>
    /// Cached transform of the parent panel, read by SetPositionAndScale. It is assigned in
    /// UpdateParas together with mPanel, which is why Update returns early while mPanel is null.
    /// </summary>
    private Transform dt;
    private Vector3 mPanelOffset = new Vector3(0f, 0f);

    void Start()
    {
    }
    void Update()
    {
        if (mPanel != null)
        {
            // Copies the panel's clip-region x into this object's local x every frame, before the
            // centering check runs.
            transform.localPosition = new Vector3(mPanel.finalClipRegion.x, transform.localPosition.y, transform.localPosition.z);
        }

        if (mPanel == null)
            return;

        //iterate through all childs
        if (currentCenterObject != uiCenterOnChild.centeredObject)
        {
            // Only live items are searched. A centered object outside them is not reported and
            // currentCenterObject stays unchanged, so the search repeats next frame.
            for (int i = 0; i < SumNumber; i++)
            {
                if (uiCenterOnChild.centeredObject == uiWeaponItems[i].gameObject)
                {
                    currentCenterObject = uiWeaponItems[i].gameObject;
                    uiWeapon.SetCurrentID(uiWeaponItems[i].ID);

                    break;
                }
            }
        }
        SetPositionAndScale();
    }

    public void UpdateParas(WeaponType weaponList)
    {
        // Clears the clip offset and the panel's vertical position first, so the layout below
        // starts from zero scroll instead of the previous category's scroll.
        uiScrollPanel.clipOffset = Vector2.zero;

        Vector3 dPosition = uiScrollPanel.transform.localPosition;
        dPosition.y = 0;
        uiScrollPanel.transform.localPosition = dPosition;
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
        // Sets the cell height per category. Gem and Potion have no case and keep the grid's
        // current value.
        switch (weaponList)
        {
            case WeaponType.Armor:
                uiGrid.cellHeight = 150;
                break;
            case WeaponType.Helmet:
                uiGrid.cellHeight = 150;
                break;
            case WeaponType.Shield:
                uiGrid.cellHeight = 140;
                break;
            case WeaponType.Sword:
                uiGrid.cellHeight = 110;
                break;
        }


        // Runs after the height change. Because CreatItems calls UpdateParas after
        // CreatItemObjects, newly created children are included in this layout.
        uiGrid.Reposition();

        //calculate the maxOffset twice the cellwidth/cellheight depending on the arrangement of the child objects
        if (uiGrid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            maxOffset = uiGrid.cellWidth * childsInvolved;
            scrollViewIsHorizontal = true;
        }
        else
        {
            scrollViewIsHorizontal = false;
            // For example, a vertical Sword grid with cellHeight 110 and childsInvolved 2 gives
            // maxOffset 220.
            maxOffset = uiGrid.cellHeight * childsInvolved;
        }

        // Zeroed alpha hides every item until SetPositionAndScale assigns alpha on the next
        // Update.
        for (int i = 0, childCount = SumNumber; i < childCount; i++)
        {
            uiWeaponItems[i].spriteFront.alpha = 0;
        }
    }

    /// <summary>
    /// Fills the list for one category and filter, returning true when at least one item is shown.
    /// For Sword, Helmet, Shield and Armor, All takes every saved index, Owned takes those whose
    /// owned flag is set, and Shop takes those whose flag is clear. itemListIndex maps each list
    /// position to a saved index. isFirstInWeapon only affects Armor.
    /// </summary>
    public bool CreatItems(WeaponButtonKinds weaponKind, WeaponType weaponList,bool isFirstInWeapon)
    {
        int weaponNumber = 0;
        List<int> itemListIndex = new List<int>();
        switch (weaponList)
        {
            case WeaponType.Sword:
                weaponNumber = GameDataSave.ReadSwordNumber();

                // These calls run before the loops that index GameDataSave.SwordOwned and
                // SwordIDs.
                GameDataSave.ReadSwordIDs();
                GameDataSave.ReadSwordOwned();

                switch (weaponKind)
                {
                    case WeaponButtonKinds.All:
                        for (int i = 0; i < weaponNumber; i++)
                        {
                            itemListIndex.Add(i);
                        }
                        break;
                    case WeaponButtonKinds.Owned:
                        for (int i = 0; i < weaponNumber; i++)
                        {
                            if (GameDataSave.SwordOwned[i])
                                itemListIndex.Add(i);
                        }
                        break;
                    case WeaponButtonKinds.Shop:
                        for (int i = 0; i < weaponNumber; i++)
                        {
                            if(!GameDataSave.SwordOwned[i])
                                itemListIndex.Add(i);
                        }
                        break;
                }

                // The pool is resized to the filtered count before assignment, so slot i shows
                // saved entry itemListIndex[i]. For example, with ownership flags false, true,
                // true under Owned, slots 0 and 1 show the IDs at saved positions 1 and 2.
                CreatItemObjects(itemListIndex.Count);
                for (int i = 0; i < itemListIndex.Count; i++)
                {
                    uiWeaponItems[i].ID = GameDataSave.SwordIDs[itemListIndex[i]];
                    uiWeaponItems[i].spriteFront.atlas = uiatlasWeapons;
                    // The ID doubles as the index into the equipment sprite-name table.
                    uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIEquipmentsSpriteName[uiWeaponItems[i].ID];
                    uiWeaponItems[i].spriteFront.MakePixelPerfect();
                }
                break;
            case WeaponType.Helmet:
                weaponNumber = GameDataSave.ReadHelmetNumber();

                GameDataSave.ReadHelmetIDs();
                GameDataSave.ReadHelmetOwned();

                    switch (weaponKind)
                    {
                        case WeaponButtonKinds.All:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Owned:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (GameDataSave.HelmetOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Shop:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (!GameDataSave.HelmetOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                    }

                    CreatItemObjects(itemListIndex.Count);
                    for (int i = 0; i < itemListIndex.Count; i++)
                    {
                        uiWeaponItems[i].ID = GameDataSave.HelmetIDs[itemListIndex[i]];
                        uiWeaponItems[i].spriteFront.atlas = uiatlasWeapons;
                        uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIEquipmentsSpriteName[uiWeaponItems[i].ID];
                        uiWeaponItems[i].spriteFront.MakePixelPerfect();
                    }
                break;
            case WeaponType.Shield:
                weaponNumber = GameDataSave.ReadShieldNumber();

                GameDataSave.ReadShieldIDs();
                GameDataSave.ReadShieldOwned();

                    switch (weaponKind)
                    {
                        case WeaponButtonKinds.All:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Owned:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (GameDataSave.ShieldOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Shop:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (!GameDataSave.ShieldOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                    }

                    CreatItemObjects(itemListIndex.Count);
                    for (int i = 0; i < itemListIndex.Count; i++)
                    {
                        uiWeaponItems[i].ID = GameDataSave.ShieldIDs[itemListIndex[i]];
                        uiWeaponItems[i].spriteFront.atlas = uiatlasWeapons;
                        uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIEquipmentsSpriteName[uiWeaponItems[i].ID];
                        uiWeaponItems[i].spriteFront.MakePixelPerfect();
                    }
                break;
            case WeaponType.Armor:
                weaponNumber = GameDataSave.ReadArmorNumber();

                GameDataSave.ReadArmorIDs();
                GameDataSave.ReadArmorOwned();

                    switch (weaponKind)
                    {
                        case WeaponButtonKinds.All:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Owned:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (GameDataSave.ArmorOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                        case WeaponButtonKinds.Shop:
                            for (int i = 0; i < weaponNumber; i++)
                            {
                                if (!GameDataSave.ArmorOwned[i])
                                    itemListIndex.Add(i);
                            }
                            break;
                    }

                    CreatItemObjects(itemListIndex.Count);
                    for (int i = 0; i < itemListIndex.Count; i++)
                    {
                        uiWeaponItems[i].ID = GameDataSave.ArmorIDs[itemListIndex[i]];
                        uiWeaponItems[i].spriteFront.atlas = uiatlasWeapons;
                        uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIEquipmentsSpriteName[uiWeaponItems[i].ID];
                        uiWeaponItems[i].spriteFront.MakePixelPerfect();
                    }

                break;
            case WeaponType.Gem:
                weaponNumber = GameDataSave.ReadGemNumber();
                GameDataSave.ReadGemIDs();

                // Gems and potions have no ownership filter here. All and Shop list every entry
                // and Owned lists none, so CreatItems returns false for Owned.
                switch (weaponKind)
                {
                    case WeaponButtonKinds.All:
                    case WeaponButtonKinds.Shop:
                        for (int i = 0; i < weaponNumber; i++)
                        {
                            itemListIndex.Add(i);
                        }
                        break;
                    case WeaponButtonKinds.Owned:
                        break;
                }

                CreatItemObjects(itemListIndex.Count);
                for (int i = 0; i < itemListIndex.Count; i++)
                {
                    // Slot i reads GemIDs[i] directly. This matches itemListIndex because the list
                    // here is always 0 to count minus 1.
                    uiWeaponItems[i].ID = GameDataSave.GemIDs[i];
                    uiWeaponItems[i].spriteFront.atlas = uiatlasNormal;
                    uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIGemSpriteName[uiWeaponItems[i].ID];
                    uiWeaponItems[i].spriteFront.MakePixelPerfect();
                    // Gem sprites use the normal atlas and are drawn at twice their pixel-perfect
                    // size.
                    uiWeaponItems[i].spriteFront.SetDimensions(uiWeaponItems[i].spriteFront.width * 2, uiWeaponItems[i].spriteFront.height * 2);
                }
                break;
            case WeaponType.Potion:
                // Potions use a fixed count of five rather than a saved count.
                weaponNumber = 5;
                GameDataSave.ReadPotionIDs();

                switch (weaponKind)
                {
                    case WeaponButtonKinds.All:
                    case WeaponButtonKinds.Shop:
                        for (int i = 0; i < weaponNumber; i++)
                        {
                            itemListIndex.Add(i);
                        }
                        break;
                    case WeaponButtonKinds.Owned:
                        break;
                }

                CreatItemObjects(itemListIndex.Count);
                for (int i = 0; i < itemListIndex.Count; i++)
                {
                    uiWeaponItems[i].ID = GameDataSave.PotionIDs[i];
                    uiWeaponItems[i].spriteFront.atlas = uiatlasNormal;
                    uiWeaponItems[i].spriteFront.spriteName = ResourceString.UIPotionSpriteName[uiWeaponItems[i].ID]; 
                    uiWeaponItems[i].spriteFront.MakePixelPerfect();
                }
                break;
        }

        // Runs after the items exist, so the grid lays out the new children and maxOffset matches
        // this category.
        UpdateParas(weaponList);

        // Reactivates every live item and resets its scale, undoing any shrink left from the
        // previous category before the next SetPositionAndScale.
        for (int i = 0; i < itemListIndex.Count; i++)
        {
            uiWeaponItems[i].gameObject.SetActiveRecursively(true);
            uiWeaponItems[i].transform.localScale = Vector3.one;
        }

        // On the first Armor list, this moves the scroll view up by three cell heights, for
        // example 3 × 150 = 450 units. It then shifts the clip offset by the opposite amount, so
        // the clip window keeps its place while the content moves.
        if (itemListIndex.Count > 0 && weaponList == WeaponType.Armor && isFirstInWeapon)
        {
            UIGrid uiGrid = GetComponent<UIGrid>();
            Vector3 dPosition = Vector3.zero;
            if (uiGrid != null)
            {
                dPosition.y = 3f * uiGrid.cellHeight;
            }

            uiScrollView.transform.localPosition += dPosition;
            Vector3 offsetClip = (Vector3)uiScrollPanel.clipOffset;
            uiScrollPanel.clipOffset = offsetClip - dPosition;
        }
        // Centers on the first item only when one exists, since SetCenterOn needs an index below
        // SumNumber.
        if (itemListIndex.Count > 0)
        {
            SetCenterOn(0);
            uiCenterOnChild.Recenter();
        }
        return itemListIndex.Count > 0;
    }
    /// <summary>
    /// The index must refer to a live item, which means it is below SumNumber.
    /// </summary>
    public void SetCenterOn(int index)
    {
        uiCenterOnChild.CenterOn(uiWeaponItems[index].gameObject.transform);
    }

    /// <summary>
    /// Resizes the live pool to number items. Shrinking destroys surplus items with
    /// DestroyImmediate, so they are gone before the grid Reposition that follows in the same
    /// frame. Growing instantiates the WeaponItem prefab under this transform, where UIGrid lays it
    /// out. Negative counts are ignored. For example, going from 5 to 3 destroys slots 3 and 4, and
    /// going from 3 to 5 creates slots 3 and 4.
    /// </summary>
    private void CreatItemObjects(int number)
    {
        if (number < 0)
        {
            return;
        }
        if (SumNumber >= number)
        {
            for (int i = number; i < SumNumber; i++)
            {
                GameObject.DestroyImmediate(uiWeaponItems[i].gameObject);
            }
        }
        else
        {
            UnityEngine.Object prefab;

            prefab = Resources.Load("UIPrefab/WeaponItem");

            for (int i = SumNumber; i < number; i++)
            {
                GameObject go = Instantiate(prefab) as GameObject;
                go.transform.parent = transform;
                uiWeaponItems[i] = go.GetComponent<UIWeaponItem>();
            }
        }
        for (int i = 0; i < number; i++)
        {
            startingScale[i] = Vector3.one;
        }
        SumNumber = number;
        // Clearing the remembered center makes the next Update report whichever item is centered,
        // even when a reused slot is the same object as before.
        currentCenterObject = null;
    }

    /// <summary>
    /// Maps each live item's offset along the scroll axis, taken as panel local position plus item
    /// local position, to depth, scale and alpha. For example, with maxOffset 220 and distance 55,
    /// percentage is 0.75 and depth rounds 7.5 to 8. With the default limits, scale and alpha are
    /// both 0.3 + 0.7 × 0.75 = 0.825. At maxOffset or beyond, every value sits at its minimum.
    /// </summary>
    private void SetPositionAndScale()
    {
        Vector3 panelLocalPosition = dt.localPosition;
        for (int i = 0, childCount = SumNumber; i < childCount; i++)
        {
            float distance = scrollViewIsHorizontal ? Mathf.Abs(panelLocalPosition.x + uiWeaponItems[i].transform.localPosition.x)
                : Mathf.Abs(panelLocalPosition.y + uiWeaponItems[i].transform.localPosition.y);

            float percentage = 1 - (distance / maxOffset);
            if (percentage > 0)
            {
                uiWeaponItems[i].spriteFront.depth = Mathf.RoundToInt(percentage * 10f);
                uiWeaponItems[i].transform.localScale = new Vector3(scaleMin.x + (scaleCenter.x - scaleMin.x) * percentage, scaleMin.y + (scaleCenter.y - scaleMin.y) * percentage, scaleMin.z + (scaleCenter.z - scaleMin.z) * percentage);
                uiWeaponItems[i].spriteFront.alpha = alphaMin + (alphaCenter - alphaMin) * percentage;
            }
            else
            {
                uiWeaponItems[i].spriteFront.depth = 0;
                uiWeaponItems[i].transform.localScale = scaleMin;
                uiWeaponItems[i].spriteFront.alpha = alphaMin;
            }
        }
    }

    public void ResetOnPressListener(UIEventListener.BoolDelegate ButtonOnPress)
    {
        for (int i = 0; i < SumNumber; i++)
        {
            if (uiWeaponItems == null || i >= uiWeaponItems.Length)
            {
                break;
            }
        }
    }
    /// <summary>
    /// Turns dragging and every live item's collider back on. DisableScrollAndButtons is its exact
    /// counterpart, and both skip pool slots past SumNumber.
    /// </summary>
    public void EnableScrollAndButtons()
    {
        uiScrollView.enabled = true;
        for (int i = 0; i < SumNumber; i++)
        {
            uiWeaponItems[i].boxCollider.enabled = true;
        }
    }
    public void DisableScrollAndButtons()
    {
        uiScrollView.enabled = false;
        for (int i = 0; i < SumNumber; i++)
        {
            uiWeaponItems[i].boxCollider.enabled = false;
        }
    }
}
