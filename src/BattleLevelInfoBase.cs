using UnityEngine;

/// <summary>  
/// EBattleLevelType
/// </summary>  
public enum BattleLevelType
{
    Normal = 0,      // Normal battle level
    Reward = 1,        // Bonus level 
    Boss = 2         // Bossevel
}

/// <summary>
/// Static settings for one battle level. Rewards are given as a type and amount pair, and separate
/// values apply on a loss.
/// </summary>
public class BattleLevelInfoBase{
    public int ID;
    public string name;
	public int difficult;   // Difficulty degree
    public int chapter;
    public BattleLevelType levelType;
    public int scene_ID;                // Background scene number
    public int pic_ID;
    public int enemy_ID;                // The ID list of enemies
	
    public PriceType rewardCoinType;    // Get money
    public int rewardCoins;
	
    public PriceType rewardCoinTypeLose;    // Get money
    public int rewardCoinsLose;

    public PriceType rewardExpType;     // Get expericence
    public int rewardExp;

    public PriceType rewardExpTypeLose;     // Get expericence
    public int rewardExpLose;

    public PriceType reviceCostType;    // Revive cost 
    public int reviceCost;
	
    public RewardType dropItemsType_FirstTime;       // Win this level first time
    public int dropItemsID_FirstTime;
    /// <summary>
    /// The chance applies only to the first win of the level.
    /// </summary>
    public int dropChance_FirstTime;    // Drop chance（for car，it ‘s chance of dropping for first time）
	
    public RewardType dropItemsType;       // Drop type
    public int dropItemsID;
    public int dropChance;

    // Additional bonus（there is no any bonus when a player fails，but the additional bonus remains the same）
    public RewardType dropItemsType_Additional;       
    public int dropItemsID_Additional;

	// Reward is given in the middle（random schedule：random battle time[0,3] + drop we set
	public RewardType rewardItemsType;       // Middle reward
    public int rewardItemsID;
	public int rewardbetweentime;            // middle reward bonus time range
	
	/// <summary>
	/// -1 means there is no linked level in that direction.
	/// </summary>
	public int frontLevel = -1;              // The last level ID
    public int backLevels = -1;              // The next level ID
    
}
