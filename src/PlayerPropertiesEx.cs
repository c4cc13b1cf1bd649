/*
 * Defines a player's combat numbers plus two helper records for talent effects and eaten potions.
 * PlayerProperties branches on isAI. AI data supplies pacing and attack-pattern lists and starts
 * at full health. Other data supplies multipliers and shield values and pushes tuning values into
 * ParamLoader statics. It then applies weapon and talent bonuses, creates empty potion state and
 * restores saved health. avoid is never set directly in the constructor, so AvoidRebackTime uses
 * whatever the loaders left, or 0. For example, avoidRecoverTime 2 with avoid 0.25 gives 1.5.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every switch starts off and most ratios start at 0. angerRecoverSpeed instead starts at 1, and
/// bleedDurationTime has no initializer, so it is 0.
/// </summary>
public class TalentAddPara
{
    ///bleed
    public bool bleedOn = false;
    public float bleedProbability = 0f; 
    public float bleedHurtRatio = 0f; 
    public float bleedDurationTime; 

    ///anger
    public bool angerOn = false; 
    public float angerRecoverSpeed = 1f;
    public bool attackChargeOn = false; 
    public int attackChargeNumber = 0;

    ///shield 
    public int shieldPointsRecovery = 0; 

    /// health steal
    public bool healthStealOn = false; 
    public float healthStealProbability = 0f; 
    public float healthStealRadio = 0f;

    ///fearless
    public bool fearlessOn = false; 
    public bool fearlessHasUsed = false; 
    public float fearlessProbability = 0f; 
    public float fearlessRatio = 0f;

    ///more coins and exp
    public bool moreCoinsOn = false; 
    public float coinsAddRatio = 0;
    public bool moreExpOn = false; 
    public float expAddRatio = 0;

    ///advanced poison
    public bool advancedPoisonOn = false; 
    public float potionRatio = 0f;

    ///victory horn
    public bool victoryHornOn = false; 
    public float recoverBleedRatio = 0f;

}

/// <summary>
/// Two sets of flags are kept per potion: the ForUI ones and the plain ones. Health has only a
/// ForUI flag, and Experience and Supreme have no has-added flag.
/// </summary>
public class PotionEat
{
    public bool eatedExperienceForUI = false;
    public bool eatedGuardianceForUI = false;
    public bool eatedSupremeForUI = false;
    public bool eatedWarriorForUI = false; 
    public bool eatedHealthForUI = false; 
    public bool eatedExperience = false; //事实是否被吃 
    public bool eatedGuardiance = false; 
    public bool eatedSupreme = false; 
    public bool eatedWarrior = false;

    public bool hasAddGuardiance = false; //是否已经加过伤害 
    public bool hasAddWarrior = false;

}

public class PlayerProperties
{

    public string name;
    
    public int level; //等级

    public int BloodMax; //最大生命值

    public int BloodCurrent;//当前生命值

    public float crit; //暴击概率

    public float avoid; //闪避几率

    public float critAvoidProbability = 0f; //暴击和闪避概率修正参数

    public int exp;//经验值(已经获得)

    public bool AttachHasExplode;//附加伤害是否引起爆炸

    public int attackNormalHurt; //普攻伤害
    
    public float attackScrapHurtMultiple; //必杀攻击倍数系数
    
    public float attackOutburstHurtMultiple;//爆发倍数系数
    
    public float attackThreeContinuousHurtMultiple; //三连击倍数系数
    
    public float attackMustKillHurtMultiple; //必杀倍数系数

	
    //function parameters
    /************ 闪避系数 ***************/ 
    public int AvoidSubBlood; //保护出血伤害
    /************ 防御系数 ***************/
    public int ShieldNumber;  //护盾数量系数
    public int ShieldDefendAttackHurtPer; //防御单次伤害上限
	
	//group of properties
    public int ShieldCurrentNumber; //当前护盾数量
	
	public TalentAddPara talentAddPara; //天赋加成相关参数
    public PotionEat potionEated; //吃药属性加成

    public int ID;
    public float attackRate;
    public bool HasTransition;
    public float dizzy_time;
    public float attackWaitTime;
    public int attackSumNumber;
    public List<AnimationKind> atk_type_kind;
    public List<int> atk_type_diff;
    //玩家属性
    public PlayerProperties(PropertiesBase playerProperties)
    {
        name = playerProperties.name;
        level = playerProperties.level;
        BloodMax = playerProperties.hp;
        attackNormalHurt = playerProperties.attack;
        // The source gives crit as a percentage, so 25 becomes the probability 0.25.
        crit = playerProperties.crit / 100.0f;
        critAvoidProbability = 0f;

        if (playerProperties.isAI)
        {
            // isAI must agree with the runtime type. If it does not, this cast or the one in the
            // else branch throws InvalidCastException.
            AIPlayerProperties aiproperties = (AIPlayerProperties)playerProperties;
            ID = aiproperties.ID;
            attackRate = aiproperties.rate;
            HasTransition = false;
            dizzy_time = aiproperties.dizzy_time;
            attackWaitTime = aiproperties.atk_wait_time;
            attackSumNumber = aiproperties.attackSumNumber;
            // ToArray and a new List copy both lists, so edits here do not change the AI property
            // source.
            atk_type_kind = new List<AnimationKind>(aiproperties.atk_type_kind.ToArray());
            atk_type_diff = new List<int>(aiproperties.atk_type_diff.ToArray());
            // AI players always start at full health; saved health is read only in the other
            // branch.
            BloodCurrent = BloodMax;
            

        }
        else
        {
            MyPlayerProperties oldclss = (MyPlayerProperties)playerProperties;
            
            // Only non-AI players set this to true; AI players keep the default false.
            AttachHasExplode = true;
            AvoidSubBlood = oldclss.avoidBleed;
            ShieldNumber = oldclss.defense;
            ShieldDefendAttackHurtPer = oldclss.defensePerShield;
            #region PlayerFightingState
            attackScrapHurtMultiple = oldclss.scrapMultiple;
            attackOutburstHurtMultiple = oldclss.outburstMultiple;
            attackThreeContinuousHurtMultiple = oldclss.threeAttackMultiple;
            attackMustKillHurtMultiple = oldclss.mustKillMultiple;
            // These ParamLoader fields are shared statics, so each non-AI properties object built
            // overwrites the values left by the previous one.
            ParamLoader.MustKillRebackTime = oldclss.mustKillRecoverTime;
            ParamLoader.MustKillShieldDefendSuccessReback = oldclss.mustKillShieldDefendSuccessReback;
            ParamLoader.MustKillSwordDefendSuccessReback = oldclss.mustKillSwordDefendSuccessReback;
            ParamLoader.MustKillAttackReback = oldclss.mustKillAttackReback;
            ParamLoader.SwordDefendSuccessAttackPowerPro = oldclss.swordDefendSuccessAttackPowerPro;
            ParamLoader.SwordDefendSuccessStalementPro = oldclss.swordDefendSuccessStalementPro;
            ParamLoader.ShieldDefendSuccessAttackPowerPro = oldclss.shieldDefendSuccessAttackPowerPro;
            ParamLoader.AvoidDefendSuccessAttackPowerPro = oldclss.avoidDefendSuccessAttackPowerPro;
            ParamLoader.RevivalDiamondNumber = oldclss.revivalDiamond;
            #endregion
            // This runs after the base values above are set, so it can adjust them. talentAddPara
            // is still null at this point and is created just before TalentLoad.AddPlayerTalent
            // fills it.
            PlayerPropertiesLoad.AddWeaponAndTalentProperties(this, oldclss);

            talentAddPara = new TalentAddPara();
            TalentLoad.AddPlayerTalent(this);
            potionEated = new PotionEat();
            //continue initilization
            ParamLoader.AvoidRebackTime = oldclss.avoidRecoverTime * (1f - avoid);
            //计算当前护盾数量
            ShieldCurrentNumber = ShieldNumber;
            // The shield count and avoid read just above come after both loaders, so any bonuses
            // they add are included.
            BloodCurrent = ReadMyCurrentBlood(BloodMax);
        }
    }

    /// <summary>
    /// When the save says full health, maxBlood is used and written back. Otherwise the saved value
    /// is read, with maxBlood passed to the reader, and the result is then forced into range.
    /// </summary>
    public int ReadMyCurrentBlood(int maxBlood)
    {
        int currentBlood = maxBlood;

        if (GameDataSave.ReadIsFullBlood()) 
        { 
            currentBlood = maxBlood; 
            GameDataSave.SavePlayerCurrentBlood(currentBlood, maxBlood); 
        }
        else
        {
            currentBlood = GameDataSave.ReadPlayerCurrentBlood(maxBlood);
        }

        // With maxBlood 500: a saved 0 or less becomes 500 and is saved again. A saved 620 returns
        // 500, but the stored 620 is left unchanged.
        if (currentBlood <= 0)
        {
            currentBlood = maxBlood; //调整数值为有效的范围
            GameDataSave.SavePlayerCurrentBlood(currentBlood, maxBlood);
        }
        else if (currentBlood > maxBlood)
        {
            currentBlood = maxBlood;
        }

        return currentBlood;
    }
}
