using UnityEngine;

/// <summary>
/// Role screen: the player's level, exp and talent points, and one row per talent
/// (GameDataSave.TalentIDs). Learning a talent spends the talent points its table row needs and
/// saves it as owned; TalentLoad.AddPlayerTalent applies it in the next fight. Back returns to
/// the main menu; the coin and diamond buttons open the store.
/// </summary>
public class UI_Role : MonoInstance<UI_Role>, UIBase
{
    public UILabel labelLevel;
    public UILabel labelExp;
    public UILabel labelTalentPoints;

    public UILabel labelCoins;
    public UILabel labelDiamond;

    public UIButton buttonCoins;
    public UIButton buttonDiamond;
    public UIButton buttonBack;

    public UIGrid gridTalents;              // parent of the talent rows

    private UI_Role_Item[] talentItems = new UI_Role_Item[0];

    private bool buttonEnable = true;
    private bool hasSetScale = false;

    void Start()
    {
        UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
    }

    void Update()
    {
        if (buttonEnable == false)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonOnClicked(buttonBack.gameObject);
        }
    }

    public void Show()
    {
        if (hasSetScale == false)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        gameObject.SetActiveRecursively(true);

        CreateTalentItems();
        UpdateRole();
        UpdateMoney();
        EnableButtons();
    }

    /// <summary>
    /// One row per talent, made once from the UIPrefab/UI_Role_Item prefab.
    /// </summary>
    private void CreateTalentItems()
    {
        GameDataSave.ReadTalentIDs();
        GameDataSave.ReadTalentOwned();
        int talentSum = GameDataSave.ReadTalentSumNumber();
        if (talentItems.Length == talentSum)
        {
            return;
        }

        talentItems = new UI_Role_Item[talentSum];
        UnityEngine.Object prefab = Resources.Load(ResourceString.UIRoleItemName);
        for (int i = 0; i < talentSum; i++)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = gridTalents.transform;
            go.transform.localScale = Vector3.one;
            talentItems[i] = go.GetComponent<UI_Role_Item>();
        }
        gridTalents.Reposition();
    }

    /// <summary>
    /// Level, exp toward the next level (as the fight's level-up counts it) and talent points,
    /// then every row.
    /// </summary>
    private void UpdateRole()
    {
        int level = GameDataSave.ReadPlayerCurrentLevel();
        labelLevel.text = "Lv." + level.ToString();
        if (level < GameDataSave.ReadLevelSumNumber())
        {
            labelExp.text = GameDataSave.ReadExpNumber().ToString() + "/" + LevelUpLoad.GetLevelUpInfo(level).levelUpExp.ToString();
        }
        else
        {
            labelExp.text = GameDataSave.ReadExpNumber().ToString();
        }
        labelTalentPoints.text = GameDataSave.ReadTalentPoints().ToString();

        for (int i = 0; i < talentItems.Length; i++)
        {
            talentItems[i].Show(this, i);
        }
    }

    /// <summary>
    /// Learns the talent in slot index if it is not owned yet and the talent points cover its
    /// needSkillsNum; returns whether it was learned.
    /// </summary>
    public bool LearnTalent(int index)
    {
        GameDataSave.ReadTalentIDs();
        GameDataSave.ReadTalentOwned();
        TalentInfo info = GameDataSave.ReadTalentInfo(GameDataSave.TalentIDs[index]);
        int points = GameDataSave.ReadTalentPoints();
        if (GameDataSave.TalentOwned[index] || points < info.needSkillsNum)
        {
            return false;
        }

        GameDataSave.SaveTalentPoints(points - info.needSkillsNum);
        GameDataSave.TalentOwned[index] = true;
        GameDataSave.SaveTalentOwned();
        PlayerPrefs.Save();

        UpdateRole();
        return true;
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        if (button == buttonBack.gameObject)
        {
            DisableButtons();
            Hide();
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
        }
        else if (button == buttonCoins.gameObject)
        {
            DisableButtons();
            UI_Store.whichCall = WhichCallStore.Role;
            UI_Store.currentStoreShow = StoreShow.Coin;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
        }
        else if (button == buttonDiamond.gameObject)
        {
            DisableButtons();
            UI_Store.whichCall = WhichCallStore.Role;
            UI_Store.currentStoreShow = StoreShow.Diamond;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void UpdateMoney()
    {
        labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
        labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonCoins.isEnabled = true;
        buttonDiamond.isEnabled = true;
        buttonBack.isEnabled = true;
        for (int i = 0; i < talentItems.Length; i++)
        {
            talentItems[i].EnableButtons();
        }
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonCoins.isEnabled = false;
        buttonDiamond.isEnabled = false;
        buttonBack.isEnabled = false;
        for (int i = 0; i < talentItems.Length; i++)
        {
            talentItems[i].DisableButtons();
        }
    }

    public bool IsShowing()
    {
        return gameObject.active == true;
    }
}
