/*
 * Fills a weapon info panel with one text line per stat. UpdateState activates the whole panel,
 * writes the name, and picks potion, gem or normal formatting by weapon type. Each formatter fills
 * uiLabels from index 0, skips stats that are zero or less, and stops when the labels run out. It
 * then passes the number of lines written to SetInfoPosition. That method moves one to three
 * labels onto preset anchors and deactivates every label past the count.
 */
using UnityEngine;

public class UI_WeaponInfoProLabels : MonoBehaviour {
	public UILabel[] uiLabels;
	public UILabel weaponName;
	public Transform[] OneItem;
	public Transform[] TwoItem;
	public Transform[] ThreeItem;

	public void UpdateState(WeaponBase weaponInfo){
		
		// Reactivating the whole hierarchy brings back labels hidden by an earlier call before
		// they are rewritten.
		gameObject.SetActiveRecursively(true);
		weaponName.text = weaponInfo.name;
		
		switch (weaponInfo.weaponType){
		case WeaponType.Potion:
			SetPotionInfo(weaponInfo);
			// The owned count is read from saved data and appended to the name after the potion
			// line is set, e.g. "Name (owned 3)".
			int potionNumber = GameDataSave.ReadPotionNumber(((PotionInfo)weaponInfo).potionType);
			weaponName.text = weaponName.text + " (owned "+ potionNumber.ToString()+")";
			break;
		case WeaponType.Gem:
			SetGemInfo(weaponInfo);
			break;
		default:
			SetNormalWeaponInfo(weaponInfo);
			break;
		}
		return;
	}
	private void SetNormalWeaponInfo(WeaponBase weaponInfo){
		
		int _labelIndex = 0;
		
		// _labelIndex only advances when a line is written, so lines pack upward with no gaps. For
		// example, attack 0, defense 5 and hp 20 put defense in label 0 and hp in label 1, for a
		// count of 2.
		if(weaponInfo.attack > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.attack.ToString() + " attack";
		}
		if(weaponInfo.defense > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.defense.ToString() + " defense";
		}
		if(weaponInfo.hp > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.hp.ToString() + " hp";
		}
		//crit & avoid
		if(weaponInfo.crit > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.crit.ToString() + "% crit";
		}
		if(weaponInfo.avoid > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.avoid.ToString() + "% dodge charge rate";
		}

		SetInfoPosition(_labelIndex);
	}
	
	private void SetGemInfo(WeaponBase weaponInfo){
		GemInfo gem = (GemInfo)weaponInfo;
		int _labelIndex;
		// Gems below RareGem display like normal weapons. Rare gems add a MAX cap to the stat that
		// matches their gem type.
		if (gem.gemLevel != GemLevel.RareGem){
			SetNormalWeaponInfo(weaponInfo);
			return;
		}
		
		_labelIndex = 0;
		// A gem type not listed here writes nothing, so crit and avoid start at label 0.
		switch(((GemInfo)weaponInfo).gemType){
		case GemType.Warrior:
			if(weaponInfo.attack > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.attack.ToString() + 
					" attack(MAX:"+ ParamLoader.MaxAttack.ToString()+")";
			}
			if(weaponInfo.defense > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.defense.ToString() + " defense";
			}
			if(weaponInfo.hp > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.hp.ToString() + " hp";
			}
			break;
		case GemType.Guard:
			if(weaponInfo.attack > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.attack.ToString() + " attack";
			}
			if(weaponInfo.defense > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.defense.ToString() + 
					" defense(MAX:"+ ParamLoader.MaxDefense.ToString()+")";
			}
			if(weaponInfo.hp > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.hp.ToString() + " hp";
			}
			break;
		case GemType.Life:
			if(weaponInfo.attack > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.attack.ToString() + " attack";
			}
			if(weaponInfo.defense > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.defense.ToString() + " defense";
			}
			if(weaponInfo.hp > 0 && _labelIndex<uiLabels.Length){
				uiLabels[_labelIndex++].text = "+" + weaponInfo.hp.ToString() + 
					" hp(MAX:"+ ParamLoader.MaxHp.ToString()+")";
			}
			break;
		}

		if(weaponInfo.crit > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.crit.ToString() + "% crit";
		}
		if(weaponInfo.avoid > 0 && _labelIndex<uiLabels.Length){
			uiLabels[_labelIndex++].text = "+" + weaponInfo.avoid.ToString() + "% avoid";
		}
		SetInfoPosition(_labelIndex);
	}
	
	
	private void SetPotionInfo(WeaponBase weaponInfo){
		
		PotionInfo potionInfo = (PotionInfo)weaponInfo;
		// A potion always counts as exactly one line. An unlisted potion type leaves label 0 with
		// its previous text but still counts as one.
		switch(potionInfo.potionType){
		case PotionType.Health:
			uiLabels[0].text = "+" + potionInfo.para1.ToString() + "% HP";
			break;
		case PotionType.Warrior:
			uiLabels[0].text = "+" + potionInfo.para1.ToString() + "% ATK";
			break;
		case PotionType.Guardian:
			uiLabels[0].text = "+" + potionInfo.para1.ToString() + "% DEF";
			break;
		case PotionType.Experience:
			uiLabels[0].text = "+" + potionInfo.para1.ToString() + "% EXP";
			break;
		case PotionType.Supreme:
			uiLabels[0].text = "Add all potions' properties";
			break;
		}
		
		SetInfoPosition(1);
	}
	
	private void SetInfoPosition(int number){
		
		// Counts above three keep their current positions. That happens only when uiLabels has
		// more than three entries and an item has four or five stats.
		switch (number){
		case 0:
			break;
		case 1:
			uiLabels[0].transform.localPosition = OneItem[0].localPosition;
			break;
		case 2:
			for(int i=0; i<2; i++)
				uiLabels[i].transform.localPosition = TwoItem[i].localPosition;
			break;
		case 3:
			for(int i=0; i<3; i++)
				uiLabels[i].transform.localPosition = ThreeItem[i].localPosition;
			break;
		}
		
		//hide the rest
		for(int i=number; i<uiLabels.Length; i++){
			uiLabels[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Deactivates the whole panel until the next UpdateState reactivates it.
	/// </summary>
	public void Hide(){
		gameObject.SetActiveRecursively(false);
	}
}
