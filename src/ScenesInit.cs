/*
 * Init instantiates the GameCTRL prefab from Resources each time it is called.
 */
using UnityEngine;

public class ScenesInit : MonoBehaviour
{
    public void Init()
    {
        Instantiate(Resources.Load("GameplacePrefab/GameCTRL"));
    }
}
