/*
 * Builds the animation tables in AnimationManager from three text assets under
 * Resources/Configure. LoadAllAnimation replaces each collection with a new empty one, then fills
 * animationList from AnimationPara, aniCombineList from attackCombination and outburstListCtrl
 * from Outburst. Only after that does it ask AnimationManager.AssortAnimations to group what was
 * loaded; calling a loader on its own appends to whatever collections already exist. Rows are
 * split with splitChar from InfoLoadBase and read field by field in fixed positions, and the first
 * field either picks the row kind or marks an introduce row to skip.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnimationInfoLoad : InfoLoadBase
{
    private static Dictionary<string, int> bt;
    public static void LoadAllAnimation()
    {
        // New collections on every call, so loading twice does not repeat keys that Dictionary.Add
        // would reject.
        AnimationManager.animationList = new Dictionary<string, AnimationParaBase>();
        AnimationManager.aniCombineList = new Dictionary<int, AnimationParaCombineAttack>();
        AnimationManager.outburstListCtrl = new List<AniOutburst>();
        AnimationManager.anmaitionKindsList = new Dictionary<string, Dictionary<int, List<AnimationParaBase>>>();
        
        // Load animation info
        LoadAnimaitonConfig();
        // Load combine attack
        LoadAllAniCombination();
        // The bloodlust info
        LoadAniOutburstCombination();

        // Assore each action according to animatioin kinds name and difficulty
        AnimationManager.AssortAnimations();
    }

    /// <summary>
    /// Reads every line of AnimationPara, including the first, and passes each one to
    /// LoadEachAnimation. specialAniSeparate exists only for this call: specialseparate rows are
    /// collected there so a later specialattack row can take its pieces. Those pieces must
    /// therefore appear above the attack that uses them.
    /// </summary>
    public static void LoadAnimaitonConfig()
    {
        // Original setting
        string path = "Configure/AnimationPara";
        TextAsset bytes = Resources.Load(path) as TextAsset;
        string[] stringArray = bytes.text.Split('\n');

        // Temporary special attack action 
        List<AnimationParaSpecialSeparate> specialAniSeparate = new List<AnimationParaSpecialSeparate>();
        for (int i = 0; i < stringArray.Length; i++)
        {
            LoadEachAnimation(stringArray[i], ref specialAniSeparate);
        }
    }

    /// <summary>
    /// Dispatches one row by its first field, compared in lower case: attack, specialattack,
    /// specialseparate, block, or any other word as a plain animation. The second field is both the
    /// name and the dictionary key, so a second row with the same name makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    public static void LoadEachAnimation(string animStr, ref List<AnimationParaSpecialSeparate> specialAniSeparate)
    {
        if (animStr == string.Empty)
        {
            return;
        }

        string[] splitStr = animStr.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

        if (splitStr.Length < 1 || splitStr[0].ToLower() == "introduce")
        {
            return;
        }

        // Read before the switch, so every row that gets this far needs at least two fields.
        string aniName = splitStr[1];

        switch (splitStr[0].ToLower())
        {
            case "attack":
                AnimationParaNormalAttack tempAni = LoadAnimationParaNormalAttack(splitStr);
                if (tempAni != null)
                {
                    AnimationManager.animationList.Add(aniName, tempAni);
                }
                break;

            case "specialattack":
                AnimationParaSpecialAttack tempSpecialAni = LoadAnimationParaSepcialAttack(splitStr, ref specialAniSeparate);
                if (tempSpecialAni != null)
                {
                    AnimationManager.animationList.Add(aniName, tempSpecialAni);
                }
                break;
            case "specialseparate":
                AnimationParaSpecialSeparate tempSpecialAniSep = LoadAnimationSepcialAttackSeparate(splitStr);
                // Separate pieces are kept only in the temporary list and never become
                // animationList entries of their own.
                specialAniSeparate.Add(tempSpecialAniSep);
                break;

            case "block":
                AnimationParaBlock tempBlock = LoadAnimationParaBlock(splitStr);
                if (tempBlock != null)
                {
                    AnimationManager.animationList.Add(aniName, tempBlock);
                }
                break;

            default:
                AnimationParaNormal tempAniNormal = LoadAnimationParaNormal(splitStr);
                if (tempAniNormal != null)
                {
                    AnimationManager.animationList.Add(aniName, tempAniNormal);
                }
                break;
        }
    }

    // Load a normal attack entry to animationList
    private static AnimationParaNormalAttack LoadAnimationParaNormalAttack(string[] splitStr)
    {
        AnimationParaNormalAttack tempAni = new AnimationParaNormalAttack();

        tempAni.animationKind = AnimationKind.NormalAttack;
        tempAni.aniName = splitStr[1];
        // Determin from aniName
        tempAni.aniType = (animation_type)Enum.Parse(typeof(animation_type), tempAni.aniName);

        // The name in field 1 must spell an animation_type member exactly, since Enum.Parse here
        // is case-sensitive and throws otherwise. The remaining fields follow in the order read
        // below: difficulty, speed, frame range, combine window, avoid and sword direction, attack
        // type, two effect windows, four defend windows, hurt frame, attack window with hurt time,
        // and audio frame.
        int indexStr = 2;
        Parse1Ints(splitStr[indexStr++], ref tempAni.difficulty);
        ParseSpeed(splitStr[indexStr++], ref tempAni.animationSpeed);
        Parse2Ints(splitStr[indexStr++], ref tempAni.animationStartFrame, ref tempAni.animationEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.playerCombineAttackStartFrame, ref tempAni.playerCombineAttackEndFrame);
        ParseAvoidDir(splitStr[indexStr++], ref tempAni.avoidDir);
        ParseSwordDir(splitStr[indexStr++], ref tempAni.swordDir);
        ParaseAttackType(splitStr[indexStr++], ref tempAni.attackType);

        Parse2Ints(splitStr[indexStr++], ref tempAni.playerEffectStartFrame, ref tempAni.playerEffectEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.aiEffectStartFrame, ref tempAni.aiEffectEndFrame);

        Parse2Ints(splitStr[indexStr++], ref tempAni.LeftDefendStartFrame, ref tempAni.LeftDefendEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.RightDefendStartFrame, ref tempAni.RightDefendEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.UpDefendStartFrame, ref tempAni.UpDefendEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.DownDefendStartFrame, ref tempAni.DownDefendEndFrame);
        tempAni.BeHurtFrame = int.Parse(splitStr[indexStr++]);

        Parse3Ints(splitStr[indexStr++], ref tempAni.playerAttackStartFrame, ref tempAni.playerAttackEndFrame, ref tempAni.playerAttackHurtTime);
        tempAni.playAudioFrame = int.Parse(splitStr[indexStr++]);

        // Converts the defend windows, the hurt frame and the attack start and end from absolute
        // clip frames to offsets from animationStartFrame. For example, a start of 120 and a left
        // defend window of 130 to 140 become 10 to 20. The combine, effect and audio frames and
        // playerAttackHurtTime stay as read.
        tempAni.LeftDefendStartFrame -= tempAni.animationStartFrame;
        tempAni.LeftDefendEndFrame -= tempAni.animationStartFrame;
        tempAni.RightDefendStartFrame -= tempAni.animationStartFrame;
        tempAni.RightDefendEndFrame -= tempAni.animationStartFrame;
        tempAni.UpDefendStartFrame -= tempAni.animationStartFrame;
        tempAni.UpDefendEndFrame -= tempAni.animationStartFrame;
        tempAni.DownDefendStartFrame -= tempAni.animationStartFrame;
        tempAni.DownDefendEndFrame -= tempAni.animationStartFrame;
        tempAni.BeHurtFrame -= tempAni.animationStartFrame;
        tempAni.playerAttackStartFrame -= tempAni.animationStartFrame;
        tempAni.playerAttackEndFrame -= tempAni.animationStartFrame;

        return tempAni;
    }

    /// <summary>
    /// Reads name, difficulty, speed, frame range and attackSum, the number of separate pieces. It
    /// then attaches those pieces from the list collected so far.
    /// </summary>
    private static AnimationParaSpecialAttack LoadAnimationParaSepcialAttack(string[] splitStr, ref List<AnimationParaSpecialSeparate> specialAniSeparate)
    {
        AnimationParaSpecialAttack tempAni = new AnimationParaSpecialAttack();
        tempAni.animationKind = AnimationKind.SpecialAttack;

        int indexStr = 1;
        tempAni.aniName = splitStr[indexStr++];
        // Determin from aniName
        tempAni.aniType = (animation_type)Enum.Parse(typeof(animation_type), tempAni.aniName);

        Parse1Ints(splitStr[indexStr++], ref tempAni.difficulty);
        ParseSpeed(splitStr[indexStr++], ref tempAni.animationSpeed);
        Parse2Ints(splitStr[indexStr++], ref tempAni.animationStartFrame, ref tempAni.animationEndFrame);

        tempAni.attackSum = int.Parse(splitStr[indexStr++]);

        CombineSpecialAttack(ref tempAni, ref specialAniSeparate);

        return tempAni;
    }

    /// <summary>
    /// Block rows skip the name at index 1, and defendFrame is stored as an offset from
    /// animationStartFrame, like the normal attack's defend windows.
    /// </summary>
    private static AnimationParaBlock LoadAnimationParaBlock(string[] splitStr)
    {
        AnimationParaBlock tempAni = new AnimationParaBlock();
        tempAni.animationKind = AnimationKind.AIBlock;

        int indexStr = 2;
        ParseSpeed(splitStr[indexStr++], ref tempAni.animationSpeed);
        Parse2Ints(splitStr[indexStr++], ref tempAni.animationStartFrame, ref tempAni.animationEndFrame);
        tempAni.defendFrame = int.Parse(splitStr[indexStr++]);
        tempAni.defendFrame -= tempAni.animationStartFrame;
        return tempAni;
    }

    /// <summary>
    /// Plain animations keep only speed and the frame range; any further fields are ignored.
    /// </summary>
    private static AnimationParaNormal LoadAnimationParaNormal(string[] splitStr)
    {
        AnimationParaNormal tempAni = new AnimationParaNormal();
        tempAni.animationKind = AnimationKind.Normal;

        int indexStr = 2;
        ParseSpeed(splitStr[indexStr++], ref tempAni.animationSpeed);
        Parse2Ints(splitStr[indexStr++], ref tempAni.animationStartFrame, ref tempAni.animationEndFrame);

        return tempAni;
    }

    /// <summary>
    /// Unlike the normal attack, every frame here stays as read, with no shift by
    /// animationStartFrame.
    /// </summary>
    private static AnimationParaSpecialSeparate LoadAnimationSepcialAttackSeparate(string[] splitStr)
    {
        AnimationParaSpecialSeparate tempAni = new AnimationParaSpecialSeparate();
        tempAni.animationKind = AnimationKind.SpecialAttackSeparate;

        int indexStr = 1;
        tempAni.aniName = splitStr[indexStr++];
        Parse2Ints(splitStr[indexStr++], ref tempAni.animationStartFrame, ref tempAni.animationEndFrame);
        ParseAvoidDir(splitStr[indexStr++], ref tempAni.avoidDir);
        ParseSwordDir(splitStr[indexStr++], ref tempAni.attackDir);
        ParaseAttackType(splitStr[indexStr++], ref tempAni.attackType);

        Parse2Ints(splitStr[indexStr++], ref tempAni.aiEffectStartFrame, ref tempAni.aiEffectEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.LeftDefendStartFrame, ref tempAni.LeftDefendEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.RightDefendStartFrame, ref tempAni.RightDefendEndFrame);

        Parse2Ints(splitStr[indexStr++], ref tempAni.UpDefendStartFrame, ref tempAni.UpDefendEndFrame);
        Parse2Ints(splitStr[indexStr++], ref tempAni.DownDefendStartFrame, ref tempAni.DownDefendEndFrame);
        tempAni.BeHurtFrame = int.Parse(splitStr[indexStr++]);

        tempAni.playAudioFrame = int.Parse(splitStr[indexStr++]);

        return tempAni;
    }

    /// <summary>
    /// Finds the first collected piece whose lower-case name contains the attack's lower-case name,
    /// then takes attackSum consecutive pieces from there, stopping at the list's end. Example:
    /// attack Spin with attackSum 3 and pieces Spin1, Spin2, Spin3, Kick takes Spin1 to Spin3.
    /// Because the match is a substring test, the run after the first match must belong to this
    /// attack. With no match, attackList is left untouched.
    /// </summary>
    private static void CombineSpecialAttack(ref AnimationParaSpecialAttack tempAniAttack, ref List<AnimationParaSpecialSeparate> specialAniSeparate)
    {
        string tempSkilllName = tempAniAttack.aniName.ToLower();
        int indexShiftStart = -1;
        for (int j = 0; j < specialAniSeparate.Count; j++)
        {
            if (specialAniSeparate[j].aniName.ToLower().Contains(tempSkilllName))
            {
                indexShiftStart = j;
                break;
            }
        }

        if (indexShiftStart < 0)
        {
            return;
        }

        for (int j = indexShiftStart; j < indexShiftStart + tempAniAttack.attackSum && j < specialAniSeparate.Count; j++)
        {
            tempAniAttack.attackList.Add(specialAniSeparate[j]);
        }
    }

    /// <summary>
    /// The first two lines are headers and are never parsed. The length check only logs and returns
    /// when the file has fewer than two lines.
    /// </summary>
    private static void LoadAllAniCombination()
    {
        string name = "Configure/attackCombination";
        TextAsset bytes = Resources.Load(name) as TextAsset;

        string[] lineArray = bytes.text.Split('\n');

        if (lineArray.Length < 2)
        {
            Debug.LogError(" animation combination load error!");
            return;
        }

        for (int i = 2; i < lineArray.Length; i++)
        {
            LoadEachAniCombination(lineArray[i], AnimationManager.aniCombineList);
        }
    }

    /// <summary>
    /// Row layout: ID, aniSum, difficulty, then aniSum animation_type names. Entries are keyed by
    /// ID, so a repeated ID makes Dictionary.Add throw.
    /// </summary>
    private static void LoadEachAniCombination(string animStr, Dictionary<int, AnimationParaCombineAttack> aniList)
    {
        if (animStr == string.Empty)
        {
            return;
        }

        string[] splitStr = animStr.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

        if (splitStr.Length < 1 || splitStr[0].ToLower() == "introduce")
        {
            return;
        }

        AnimationParaCombineAttack tempAni = new AnimationParaCombineAttack();
        tempAni.animationKind = AnimationKind.CombineAttack;

        int indexStr = 0;
        tempAni.ID = int.Parse(splitStr[indexStr++]);
        tempAni.aniSum = int.Parse(splitStr[indexStr++]);
        tempAni.difficulty = int.Parse(splitStr[indexStr++]);
        // The information containing the animation number
        if (tempAni.aniSum > splitStr.Length - indexStr)
        {
            // Logged when the row holds fewer names than aniSum says.
            Debug.LogError("LoadEachAniCombination error!");
        }
        for (int j = 0; j < tempAni.aniSum; j++)
        {
            tempAni.aniTypeList.Add((animation_type)Enum.Parse(typeof(animation_type), splitStr[indexStr++]));
        }

        aniList.Add(tempAni.ID, tempAni);
    }

    /// <summary>
    /// Reads every line of Outburst with no header skip. Introduce rows and blank lines are dropped
    /// in LoadEachOutburstCombination.
    /// </summary>
    public static void LoadAniOutburstCombination()
    {
        string path = "Configure/Outburst";
        TextAsset bytes = Resources.Load(path) as TextAsset;

        string[] stringArray = bytes.text.Split('\n');

        for (int i = 0; i < stringArray.Length; i++)
        {
            LoadEachOutburstCombination(stringArray[i], ref AnimationManager.outburstListCtrl);
        }
    }

    /// <summary>
    /// Row layout: ID, count, then count sword directions, each turned into a value by the
    /// ParseSwordDir overload that returns one. A blank line splits into no fields and is skipped
    /// by the length check.
    /// </summary>
    private static void LoadEachOutburstCombination(string animStr, ref List<AniOutburst> outburstList)
    {
        string[] splitStr = animStr.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);

        if (splitStr.Length < 1 || splitStr[0].ToLower() == "introduce")
        {
            return;
        }

        AniOutburst tempOut = new AniOutburst();
        int indexStr = 0;
        tempOut.ID = int.Parse(splitStr[indexStr++]);
        tempOut.count = int.Parse(splitStr[indexStr++]);
        for (int j = 0; j < tempOut.count; j++)
        {
            tempOut.outburstList.Add(ParseSwordDir(splitStr[indexStr++]));
        }

        // Stored in a list in file order, so rows with the same ID are all kept rather than
        // rejected.
        outburstList.Add(tempOut);
    }
}
