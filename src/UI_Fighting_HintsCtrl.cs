/*
 * Front for the fighting hint pop-ups. GetHintsObject maps each HintsType to one serialized
 * UI_Fighting_HintsShowAndClose panel, and ShowHints, ShowLabels and SetHintsActive forward to
 * that panel. Combo counts go instead to the separate UI_Fighting_HintsCombo through ShowCombo.
 * The Show methods first activate the controller's own GameObject, since a child cannot be visible
 * under an inactive parent.
 */
using UnityEngine;


public class UI_Fighting_HintsCtrl : MonoBehaviour
{
    public UI_Fighting_HintsShowAndClose uiGeDangGongPo;

    public UI_Fighting_HintsShowAndClose Hints_WeiJiZhong;
    public UI_Fighting_HintsShowAndClose Hints_KeGongJi;
    public UI_Fighting_HintsShowAndClose Hints_XuanYun;
    public UI_Fighting_HintsShowAndClose Hints_TuCi;
    public UI_Fighting_HintsShowAndClose Hints_KuSuDian;
    public UI_Fighting_HintsShowAndClose Hints_SanLianJi;
    public UI_Fighting_HintsShowAndClose Hints_GuaCa;
    public UI_Fighting_HintsShowAndClose Hints_ShanBiHaoJin;

    public UI_Fighting_HintsShowAndClose uiSubShield;
    public UI_Fighting_HintsShowAndClose uiSubAIBlood;
    public UI_Fighting_HintsShowAndClose uiSubMyBlood;

    public UI_Fighting_HintsShowAndClose uiSwipeToStrike;

    public UI_Fighting_HintsShowAndClose Hints_Crit;

    public UI_Fighting_HintsCombo Hints_Combo;

    /// <summary>
    /// CriticalStrikes maps to Hints_Crit and GeDangGongPo to uiGeDangGongPo. Any type without a
    /// case returns null, so callers must pass a listed type.
    /// </summary>
    UI_Fighting_HintsShowAndClose GetHintsObject(HintsType type)
    {
        switch (type)
        {
            case HintsType.WeiJiZhong: return Hints_WeiJiZhong;
            case HintsType.KeGongJi: return Hints_KeGongJi;
            case HintsType.XuanYun: return Hints_XuanYun;
            case HintsType.TuCi: return Hints_TuCi;
            case HintsType.KuSuDian: return Hints_KuSuDian;
            case HintsType.SanLianJi: return Hints_SanLianJi;
            case HintsType.CriticalStrikes: return Hints_Crit;
            case HintsType.GuaCa: return Hints_GuaCa;
            case HintsType.ShanBiHaoJin: return Hints_ShanBiHaoJin;
            case HintsType.GeDangGongPo: return uiGeDangGongPo;
            case HintsType.SubShield: return uiSubShield;
            case HintsType.SubAIBlood: return uiSubAIBlood;
            case HintsType.SubMyBlood: return uiSubMyBlood;
            case HintsType.SwipeToStrike: return uiSwipeToStrike;
            default: return null;
        }
    }

    /// <summary>
    /// Unlike the Show methods, this does not activate the controller's own GameObject.
    /// </summary>
    public void SetHintsActive(HintsType type,bool active)
    {
        UI_Fighting_HintsShowAndClose uiHints = GetHintsObject(type);
        uiHints.SetHintsActive(active);
    }

    public void ShowHints(HintsType type)
    {
        this.gameObject.active = true;
        UI_Fighting_HintsShowAndClose uiHints = GetHintsObject(type);
        uiHints.Show(this);
    }

    public void ShowLabels(HintsType type,string str)
    {
        this.gameObject.active = true;

        UI_Fighting_HintsShowAndClose uiHints = GetHintsObject(type);
        
        // The text is set before Show, so the hint appears already carrying it.
        uiHints.SetString(str);
        
        uiHints.Show(this);
    }

    public void ShowCombo(int num)
    {
        this.gameObject.active = true;
        // The combo is not a HintsType panel, so it is shown directly with its number.
        this.Hints_Combo.Show(this,num);
    }
}
