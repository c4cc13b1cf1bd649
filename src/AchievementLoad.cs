/*
 * Reads the achievement table from a Resources text asset, stores each row as an AchievementInfo
 * through GameDataSave, and assigns display slots in GameDataSave.AchievementIDs. Rows of type
 * FinishGivenLevel form a chain linked by frontAchi and backAchi that shares one slot, whose
 * current member is the stored rewarded battle level. SetCollectedCurrent moves that position
 * along backAchi when a chain step is collected, and raises the per-slot rewarded counter
 * otherwise. IfAchievementItemFinished turns an AchievementInfo plus a tier number into progress,
 * target, finished flag and text, reading the player's saved counters. LoadAchievementInfo resets
 * AchievementSums on each call and refills the slots.
 */
using UnityEngine;
using System;

public class AchievementLoad : InfoLoadBase
{
    /// <summary>
    /// Number of slots filled in GameDataSave.AchievementIDs. While rows are read it is also the
    /// next free index, and it ends one higher than the count of non-chain rows because the chain
    /// position is appended last.
    /// </summary>
    public static int AchievementSums = 0; 
    public static void LoadAchievementInfo()
    {
        // Reset so a second load refills the slots from index 0 instead of appending after the
        // previous ones.
        AchievementSums = 0;
        // There is configure content to be read
        TextAsset bytes = Resources.Load("Configure/achievement") as TextAsset;

        // Rows are separated by newline. The first two lines are never parsed as rows, so a file
        // with fewer than three lines holds no data.
        string[] lineArray = bytes.text.Split('\n');
        // Returning here means neither the slot count nor the slot IDs are saved, and
        // LoadAchievementInfoOver is not called.
        if (lineArray.Length < 3)
        {
            return;
        }

        // Starts at index 2 to step over the two header lines. Each row adds itself to the slots
        // and to the info store inside LoadEveryAchievementInfo.
        for (int i = 2; i < lineArray.Length; i++)
        {
            LoadEveryAchievementInfo(lineArray[i]);
        }

        // The whole FinishGivenLevel chain takes one slot, appended after all other rows. It holds
        // the chain position stored while reading, or one stored earlier, because a head is only
        // saved while no position is stored. Example: with rows A and B of other types and a chain
        // C→D→E, the loop leaves slots [A, B] and AchievementSums 2. This line then puts C's ID in
        // slot 2 and makes the count 3.
        GameDataSave.AchievementIDs[AchievementSums++] = GameDataSave.ReadAchievementRewardedBattleLevel();
        // The count and the IDs are saved only after the chain slot is appended, so the saved
        // count includes it.
        GameDataSave.SaveAchievementNumber(AchievementSums);
        GameDataSave.SaveAchievementIDs();

        // Called last, after every row and the slot list have been stored.
        GameDataSave.LoadAchievementInfoOver();
    }

    /// <summary>
    /// Parses one comma-separated row of the achievement table and files it in GameDataSave. Cells
    /// are read in this order: ID, name, frontAchi, backAchi, the type as the integer value of
    /// AchievementType, and activate_targe. Then come three pairs of a count cell and a price cell,
    /// 12 cells in all.
    /// </summary>
    static void LoadEveryAchievementInfo(string weaponStr)
    {
        // splitWithComma comes from InfoLoadBase. RemoveEmptyEntries drops empty cells, so a blank
        // cell shifts every later value one position left rather than reading as empty.
        string[] info = weaponStr.Split(splitWithComma, StringSplitOptions.RemoveEmptyEntries);
        // Rows with fewer than three cells, such as an empty line, are skipped without touching
        // AchievementSums.
        if (info.Length < 3)
        {
            return;
        }

        AchievementInfo tempAchi = new AchievementInfo();
        int indexStr = 0;
        tempAchi.ID = int.Parse(info[indexStr++]);
        tempAchi.name = info[indexStr++];
        tempAchi.frontAchi = int.Parse(info[indexStr++]);
        tempAchi.backAchi = int.Parse(info[indexStr++]);
        // The cell holds the enum's integer value. The cast also accepts numbers with no named
        // member; these match no case in IfAchievementItemFinished, which leaves isFinishCurrent
        // false and the other outputs as passed.
        tempAchi.achievementType = (AchievementType)int.Parse(info[indexStr++]);
        tempAchi.activate_targe = int.Parse(info[indexStr++]);
        tempAchi.count_1 = int.Parse(info[indexStr++]);
        // ParsePrice, from InfoLoadBase, fills the first tier's reward type and amount through
        // ref. The second and third tiers below follow the same count-then-price pattern.
        ParsePrice(info[indexStr++], ref tempAchi.rewardType1, ref tempAchi.reward1);
        tempAchi.count_2 = int.Parse(info[indexStr++]);
        ParsePrice(info[indexStr++], ref tempAchi.rewardType2, ref tempAchi.reward2);
        tempAchi.count_3 = int.Parse(info[indexStr++]);
        ParsePrice(info[indexStr++], ref tempAchi.rewardType3, ref tempAchi.reward3);
        
        // FinishGivenLevel achievements form a chain through frontAchi and backAchi and never get
        // their own slot. Only a head, with frontAchi at or below 0, is stored as the starting
        // point, and only while no chain position is stored yet. If several rows are heads, the
        // first one read wins.
        if (tempAchi.achievementType != AchievementType.FinishGivenLevel)
        {
            GameDataSave.AchievementIDs[AchievementSums++] = tempAchi.ID;
        }
        else
        {
            if (tempAchi.frontAchi <= 0 && GameDataSave.ReadAchievementRewardedBattleLevel() <= 0)
            {
                GameDataSave.SaveAchievementRewardedBattleLevel(tempAchi.ID);
            }
        }
                
        // Every row's ID is listed here, chain members included. AchievementIDs, by contrast,
        // holds only slot owners.
        GameDataSave.AchievementInfoIDs.Add(tempAchi.ID);       
        // Hands the row to GameDataSave.SaveAchievementInfo, the same path SetAchievementInfo
        // offers for later updates.
        SetAchievementInfo(tempAchi);
    }

    public static void SetAchievementInfo(AchievementInfo achievementInfo)
    {
        GameDataSave.SaveAchievementInfo(achievementInfo);
    }

    /// <summary>
    /// Thin read-through to GameDataSave.ReadAchievementInfo, the counterpart of
    /// SetAchievementInfo.
    /// </summary>
    public static AchievementInfo GetAchievementInfo(int ID)
    {
        return GameDataSave.ReadAchievementInfo(ID);
    }

    /// <summary>
    /// Computes progress for one tier of an achievement and returns whether the reward should be
    /// hidden. hasReward picks the tier: 0, 1 and 2 use count_1, count_2 and count_3, while 3 keeps
    /// count_3 as the target but returns true, meaning every tier is collected. Other hasReward
    /// values match no inner case, so sumCount keeps the value passed in. Example: count_1 10,
    /// count_2 50, hasReward 1 and 30 saved kills give sumCount 50, currentCount 30,
    /// isFinishCurrent false and the text Kill 50 enemies.
    /// </summary>
    public static bool IfAchievementItemFinished(int hasReward, AchievementInfo achievementInfo, ref int currentCount, ref int sumCount, ref bool isFinishCurrent, ref string describe)
    {
        // Cleared first, so any path that never reaches a check reports the tier as unfinished.
        isFinishCurrent = false;

        // Set only in two cases. For counted and all-level types it is set by tier 3. For the
        // three single-target types it is set by any tier past 0.
        bool hideReward = false;
        BattleLevelInfo tempInfo;
        WeaponInfo tempWeaponInfo;
        GemInfo tempGemInfo;
        int tempLevel;

        switch (achievementInfo.achievementType)
        {
            // Counted types read a saved counter into currentCount before choosing the target, so
            // progress shows even for an unfinished tier.
            case AchievementType.LevelReach:
                currentCount = GameDataSave.ReadPlayerCurrentLevel();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Level reach " + sumCount;
                // The test is >=, so reaching the target exactly counts as finished.
                isFinishCurrent = currentCount >= sumCount;
                break;

            // A single chain step. The target is always 1, and the step is done once the battle
            // level named by activate_targe has any stars. Tiers past 0 only build the text and
            // hide the reward, because SetCollectedCurrent advances the chain through backAchi
            // rather than through tiers.
            case AchievementType.FinishGivenLevel:

                switch (hasReward)
                {
                    case 0:
                        currentCount = 0;
                        sumCount = 1;
                        tempInfo = BattleLevelLoad.GetBattleLevelInfo(achievementInfo.activate_targe);
                        if (tempInfo.getStars > 0)
                        {
                            currentCount = 1;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        describe = "Complete battle level " + tempInfo.name;
                        break;

                    default:
                        hideReward = true;
                        tempInfo = BattleLevelLoad.GetBattleLevelInfo(achievementInfo.activate_targe);
                        if (tempInfo != null)
                        {
                            describe = "Complete battle level " + tempInfo.name;
                        }
                        else
                        {
                            describe = "Complete battle level ";
                        }
                        break;
                }

                // Appends a difficulty label for values 1 to 3. Any other difficulty leaves the
                // text unchanged, and a null level from the default branch skips the suffix.
                if (tempInfo != null)
                {
                    switch (tempInfo.difficult)
                    {
                        case 1:
                            describe = describe + " (Normal)";
                            break;
                        case 2:
                            describe = describe + " (Difficult)";
                            break;
                        case 3:
                            describe = describe + " (Hell)";
                            break;
                    }
                }
                break;

            case AchievementType.ObtainCoins:
                currentCount = GameDataSave.ReadAchievementGainCoins();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Gain " + sumCount + " coins ";
                isFinishCurrent = currentCount >= sumCount;
                break;
            case AchievementType.KillEnemyNumber:
                currentCount = GameDataSave.ReadAchievementKillEnemy();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Kill " + sumCount + " enemies";
                isFinishCurrent = currentCount >= sumCount;
                break;

            // Same shape as FinishGivenLevel: tier 0 is done once the weapon in activate_targe is
            // owned, with a target of 1.
            case AchievementType.ObtainGivenWeapon:
                switch (hasReward)
                {
                    case 0:
                        sumCount = 1;
                        tempWeaponInfo = WeaponLoad.GetWeapInfo(achievementInfo.activate_targe);
                        if (tempWeaponInfo.isOwned)
                        {
                            currentCount = 1;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        describe = "Gain weapon " + tempWeaponInfo.name;
                        break;

                    default:
                        hideReward = true;
                        tempWeaponInfo = WeaponLoad.GetWeapInfo(achievementInfo.activate_targe);
                        if (tempWeaponInfo != null)
                        {
                            describe = "Gain weapon " + tempWeaponInfo.name;
                        }
                        else
                        {
                            describe = "Gain weapon ";
                        }
                        break;
                }
                break;

            // Tier 0 is done once the saved flag for fusing the gem in activate_targe is set. The
            // text is built after the switch for every tier, and falls back to a generic phrase
            // when no gem is found.
            case AchievementType.FusionGivenGems:
                switch (hasReward)
                {
                    case 0:
                        sumCount = 1;
                        if (GameDataSave.ReadAchievementFusionRareGem(achievementInfo.activate_targe))
                        {
                            currentCount = 1;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    default:
                        hideReward = true;                       
                        break;
                }
                tempGemInfo = GemInfoLoad.GetGemInfo(achievementInfo.activate_targe);
                if (tempGemInfo != null)
                {
                    describe = "Fuse " + tempGemInfo.name;
                }
                else
                {
                    describe = "Fuse gems";
                }
                break;

            case AchievementType.ObtainGemsNumber:
                currentCount = GameDataSave.ReadAchievementGainGems();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                isFinishCurrent = currentCount >= sumCount;
                describe = "Gain " + sumCount + " gems";
                break;

            case AchievementType.EquipGemsNumber:
                currentCount = GameDataSave.ReadAchievementGemEquip();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Inlay gems " + sumCount + " times";
                isFinishCurrent = currentCount >= sumCount;
                break;

            case AchievementType.FusionGemsCount:
                currentCount = GameDataSave.ReadAchievementGemFusion();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Fuse gems " + sumCount + " times";
                isFinishCurrent = currentCount >= sumCount;
                break;
            		
            // Whether defend successfully 
            case AchievementType.ShieldDefendSuccess:
                currentCount = GameDataSave.ReadAchievementShieldDefendSuccess();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Do " + sumCount + " blocks";
                isFinishCurrent = currentCount >= sumCount;
                break;

            // Whether defend successfully 
            case AchievementType.SwordDefendSuccess:
                currentCount = GameDataSave.ReadAchievementSwordDefendSuccess();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Do " + sumCount + " parries";
                isFinishCurrent = currentCount >= sumCount;
                break;

            // Whether avoid successfully 
            case AchievementType.AvoidSuccess:
                currentCount = GameDataSave.ReadAchievementAvoidSuccess();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Do " + sumCount + " dodges";
                isFinishCurrent = currentCount >= sumCount;
                break;

            case AchievementType.DrunkOption:
                currentCount = GameDataSave.ReadAchievementDrunkPotion();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Drink " + sumCount + " potions";
                isFinishCurrent = currentCount >= sumCount;
                break;
            		
            case AchievementType.ObtainWeaponNumber:
                currentCount = GameDataSave.ReadAchievementOwnedWeapon();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Owned " + sumCount + " weapons";
                isFinishCurrent = currentCount >= sumCount;
                break;
            
            case AchievementType.ObtainThreeStarsNumber:
                currentCount = GameDataSave.ReadAchievementGainThreeStar();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Gain " + sumCount + " times 3 stars review";
                isFinishCurrent = currentCount >= sumCount;
                break;

            // The target is always 1 and currentCount is not written here. Tiers 0, 1 and 2 check
            // difficulties 1, 2 and 3: a tier is done when the last level recorded for that
            // difficulty has any stars.
            case AchievementType.FinishAllLevelGivenDiffculty:
                sumCount = 1;
                tempLevel = 1;
                switch (hasReward)
                {
                    case 0:
                        tempLevel = GameDataSave.ReadAchievementLastLevel(1);
                        if (BattleLevelLoad.GetBattleLevelInfo(tempLevel).getStars > 0)
                        {
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 1:
                        tempLevel = GameDataSave.ReadAchievementLastLevel(2);
                        if (BattleLevelLoad.GetBattleLevelInfo(tempLevel).getStars > 0)
                        {
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 2:
                        tempLevel = GameDataSave.ReadAchievementLastLevel(3);
                        if (BattleLevelLoad.GetBattleLevelInfo(tempLevel).getStars > 0)
                        {
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 3:
                        hideReward = true;
                        break;
                }
                describe = "Finish all levels";
                break;

            // Uses the fixed target 210 instead of the count fields. Tiers 0, 1 and 2 read the
            // saved value for difficulties 1, 2 and 3, and currentCount is capped at the target
            // once reached. For example, 230 becomes 210 and the tier is finished.
            case AchievementType.FinishAllLevelAllThreeStars:
                sumCount = 210;

                switch (hasReward)
                {
                    case 0:
                        currentCount = GameDataSave.ReadAchievementAllStarsEachDiff(1);
                        if (sumCount <= currentCount)
                        {
                            currentCount = sumCount;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 1:
                        currentCount = GameDataSave.ReadAchievementAllStarsEachDiff(2);
                        if (sumCount <= currentCount)
                        {
                            currentCount = sumCount;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 2:
                        currentCount = GameDataSave.ReadAchievementAllStarsEachDiff(3);
                        if (sumCount <= currentCount)
                        {
                            currentCount = sumCount;
                            isFinishCurrent = true;
                        }
                        else
                        {
                            isFinishCurrent = false;
                        }
                        break;

                    case 3:
                        hideReward = true;
                        break;
                }
                describe = "Finish all levels with 3 stars";
                break;

            case AchievementType.FinishRewardLevelNumber:
                currentCount = GameDataSave.ReadAchievementRewardLevel();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                describe = "Finish " + sumCount + " times bonus level";
                isFinishCurrent = currentCount >= sumCount;
                break;

            case AchievementType.UseMustKillNumber:
                currentCount = GameDataSave.ReadAchievementMustKill();
                switch (hasReward)
                {
                    case 0:
                        sumCount = achievementInfo.count_1;
                        break;
                    case 1:
                        sumCount = achievementInfo.count_2;
                        break;
                    case 2:
                        sumCount = achievementInfo.count_3;
                        break;

                    case 3:
                        sumCount = achievementInfo.count_3;
                        hideReward = true;
                        break;
                }
                isFinishCurrent = currentCount >= sumCount;
                describe = "Do " + sumCount + " super hits";
                break;
        }

        // False for every tier still being worked on, and also when achievementType matches no
        // case.
        return hideReward;
    }

    /// <summary>
    /// Records that the current tier of the achievement in slot index was collected, saves it and
    /// reports it. For a FinishGivenLevel chain, the slot's counter rises only at the last step,
    /// where backAchi is 0 or below. Before that, the stored chain position moves to backAchi so
    /// the same slot shows the next level. Example: in a chain C→D, collecting C saves D as the
    /// position; collecting D, whose backAchi is 0, raises AchievementRewarded[index].
    /// </summary>
    public static void SetCollectedCurrent(AchievementInfo achievementInfo, int index)
    {
        switch (achievementInfo.achievementType)
        {
            case AchievementType.FinishGivenLevel:
                if (achievementInfo.backAchi <= 0)
                {
                    GameDataSave.AchievementRewarded[index]++;
                }
                else
                {
                    GameDataSave.SaveAchievementRewardedBattleLevel(achievementInfo.backAchi);
                }
                break;

            default:
                GameDataSave.AchievementRewarded[index]++;
                break;
        }

        // Saved on every path, including the chain step that leaves AchievementRewarded unchanged.
        GameDataSave.SaveAchievementRewarded();

        // Reports the collected achievement's ID through the Flurry analytics bridge, after the
        // save.
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Complete, achievementInfo.ID);
    }

    /// <summary>
    /// Builds a short label from the base text for the type in UIString.AchievemrntDescribe,
    /// indexed by the enum's integer value. For the three types that point at a battle level,
    /// weapon or gem through activate_targe, the target's name is appended.
    /// </summary>
    public static string GetAchievementDescribe(AchievementInfo achievementInfo)
    {
        string describe = UIString.AchievemrntDescribe[(int)achievementInfo.achievementType];
        switch (achievementInfo.achievementType)
        {
            case AchievementType.FinishGivenLevel:
                describe += " " + BattleLevelLoad.GetBattleLevelInfo(achievementInfo.activate_targe).name;
                break;

            case AchievementType.ObtainGivenWeapon:
                describe += " " + WeaponLoad.GetWeapInfo(achievementInfo.activate_targe).name;
                break;

            case AchievementType.FusionGivenGems:
                describe += " " + GemInfoLoad.GetGemInfo(achievementInfo.activate_targe).name;
                break;
        }

        return describe;
    }
}
