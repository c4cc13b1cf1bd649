/*
 * Holds a weapon item's front sprite, ID and box collider.
 */
using UnityEngine;

public class UIWeaponItem : MonoBehaviour {

    public UISprite spriteFront;
    public int ID;
    public BoxCollider boxCollider;

}
