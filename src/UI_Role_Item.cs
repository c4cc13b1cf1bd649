using UnityEngine;

/// <summary>
/// One talent row of the role screen (prefab UIPrefab/UI_Role_Item): title and description from
/// UIString, the talent points it needs, and a learn button that is usable only while the talent
/// is not owned and the points cover it.
/// </summary>
public class UI_Role_Item : MonoBehaviour
{
    [HideInInspector]
    public UI_Role uiRole;

    public UILabel labelTitle;
    public UILabel labelDescribe;
    public UILabel labelNeedPoints;

    public UIButton buttonLearn;
    public GameObject objectOwned;

    private int index;

    void Start()
    {
        UIEventListener.Get(buttonLearn.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_Role parent, int talentIndex)
    {
        uiRole = parent;
        index = talentIndex;

        int ID = GameDataSave.TalentIDs[index];
        TalentInfo info = GameDataSave.ReadTalentInfo(ID);
        labelTitle.text = UIString.TalentDescribeTitle[ID];
        labelDescribe.text = UIString.TalentDescribe[ID];
        labelNeedPoints.text = info.needSkillsNum.ToString();
        objectOwned.SetActiveRecursively(GameDataSave.TalentOwned[index]);
        EnableButtons();
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        uiRole.LearnTalent(index);
    }

    public void EnableButtons()
    {
        TalentInfo info = GameDataSave.ReadTalentInfo(GameDataSave.TalentIDs[index]);
        buttonLearn.isEnabled = !GameDataSave.TalentOwned[index] && GameDataSave.ReadTalentPoints() >= info.needSkillsNum;
    }

    public void DisableButtons()
    {
        buttonLearn.isEnabled = false;
    }
}
