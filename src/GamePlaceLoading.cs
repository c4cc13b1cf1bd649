/*
 * Spawns the battle place for the scene chosen in the Inspector, once, in Awake, loading prefabs
 * from Resources by path. For any performance setting other than Light, the full place prefab is
 * instantiated and parented to this object with zero local position and rotation. On Light only a
 * sky prefab is spawned, for Training and Colosseo, and left at the scene root; Castle spawns
 * nothing.
 */
using UnityEngine;

public enum CurrentScene
{
	Castle,
	Training,
	Colosseo
}
public class GamePlaceLoading : MonoBehaviour {
	public CurrentScene currentScene = CurrentScene.Castle;
	
	/// <summary>
	/// Indexed in CurrentScene order (Castle 0, Training 1, Colosseo 2); read only on the non-Light
	/// path.
	/// </summary>
	string[] gamePlaceName = new string[3]
	{
		"GameplacePrefab/castle_load",
		"GameplacePrefab/training_load",
		"GameplacePrefab/colosseo_load"
	};
	string[] gameSkyName = new string[3]
	{
		"GameplacePrefab/training_Sky",
		"GameplacePrefab/training_Sky",
		"GameplacePrefab/colosseo_Sky"
	};
	
	void Awake()
	{
		GameObject place;
		
		switch(GameSystemSetting.systemPerformance)
		{
			default:
			switch (currentScene) {
			case CurrentScene.Castle:
				place = Instantiate(Resources.Load(gamePlaceName[0])) as GameObject;
				place.transform.parent = transform;
				place.transform.localPosition = Vector3.zero;
				place.transform.localEulerAngles = Vector3.zero;
			break;
			
			case CurrentScene.Training:
				place = Instantiate(Resources.Load(gamePlaceName[1])) as GameObject;
				place.transform.parent = transform;
				place.transform.localPosition = Vector3.zero;
				place.transform.localEulerAngles = Vector3.zero;
			break;
			
			case CurrentScene.Colosseo:
				place = Instantiate(Resources.Load(gamePlaceName[2])) as GameObject;
				place.transform.parent = transform;
				place.transform.localPosition = Vector3.zero;
				place.transform.localEulerAngles = Vector3.zero;
			break;
			}
			break;
			
			case SystemPerformance.Light:
			switch (currentScene) {
			case CurrentScene.Castle:
				break;
			
			case CurrentScene.Training:
				GameObject skyPlace = Instantiate(Resources.Load(gameSkyName[1])) as GameObject;
				break;
			
				
			case CurrentScene.Colosseo:
				skyPlace = Instantiate(Resources.Load(gameSkyName[2])) as GameObject;
				break;
			}
			break;
			
		}
		
		
	}
}
