// Stand-in for the character-generator plug-in, which builds a skinned character from asset
// bundles. Here a character is a bare model object: its Animation, an empty renderer and the
// bones the game looks up by path, with one empty child per equipment part of the config. No art.
using UnityEngine;

public class CharacterGenerator
{
	public static bool ReadyToUse = true;

	public bool CharacterBaseConfigReady = true;
	public bool CharacterUnitsConfigReady = true;
	public bool ConfigReady = true;

	private string config;

	/// <summary>
	/// Bone paths the game finds on a character.
	/// </summary>
	static readonly string[] Bones = {
		"Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_right/right1/right2/shou_right/jian_Bone/01",
		"Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_right/right1/right2/shou_right/jian_Bone/02",
		"Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_left/left1/left2/dun_Bone/03"
	};

	/// <summary>
	/// The config is "Name|part|element|part|element...".
	/// </summary>
	public static CharacterGenerator CreateWithConfig(string config)
	{
		CharacterGenerator generator = new CharacterGenerator();
		generator.config = config;
		return generator;
	}

	public GameObject GenerateBase()
	{
		GameObject character = new GameObject(config.Split('|')[0]);
		character.AddComponent<Animation>();
		character.AddComponent<MeshRenderer>().sharedMaterials = new Material[0];
		foreach (string path in Bones)
		{
			Transform parent = character.transform;
			foreach (string bone in path.Split('/'))
			{
				Transform child = parent.Find(bone);
				if (child == null)
				{
					child = new GameObject(bone).transform;
					child.parent = parent;
				}
				parent = child;
			}
		}
		return character;
	}

	public GameObject GenerateUnits(GameObject character, bool isSeparateLoad)
	{
		string[] parts = config.Split('|');
		for (int i = 2; i < parts.Length; i += 2)
		{
			new GameObject(parts[i]).transform.parent = character.transform;
		}
		return character;
	}

	public GameObject Generate(bool isSeparateLoad)
	{
		return GenerateUnits(GenerateBase(), isSeparateLoad);
	}

	public void UnLoadAssetBundle()
	{
	}
}
