/*
 * Each frame, copies the assigned parent sprite's color onto the sprite on this same object.
 */
using UnityEngine;

public class UISpriteSubChangeColor : MonoBehaviour
{

    public UISprite parentSprite;
    private UISprite mySprite;

    void Start()
    {
        mySprite = GetComponent<UISprite>();
    }

    void Update()
    {
        // Skips the copy while either sprite is missing.
        if (parentSprite != null && mySprite != null)
        {
            mySprite.color = parentSprite.color;
        }
    }
}
