/*
 * Holds the sprite, category and collider that the type carousel reads for each item.
 */
using UnityEngine;

public class UIWeaponTypeItem : MonoBehaviour
{
    public UISprite spriteFront;
    public WeaponType weaponType;
    public BoxCollider boxCollider;
}
