using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Shared parsing for the Configure tables. A row is split into cells on commas; a cell that
/// holds several values (frame pairs, lists, a price) separates them with '|', e.g. "12|30" or
/// "Gold|100". Enum cells hold the member name.
/// </summary>
public class InfoLoadBase
{
    public static char[] splitWithComma = new char[] { ',', '\r' };
    public static char[] splitChar = new char[] { ',', '\r' };
    public static char[] splitSub = new char[] { '|' };

    /// <summary>
    /// Reads a table the way AchievementLoad reads its own: lines 0 and 1 are headers, and rows
    /// with fewer than three cells are skipped.
    /// </summary>
    public static List<string[]> ReadTableRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset bytes = Resources.Load(path) as TextAsset;
        string[] lineArray = bytes.text.Split('\n');
        for (int i = 2; i < lineArray.Length; i++)
        {
            string[] info = lineArray[i].Split(splitWithComma, StringSplitOptions.RemoveEmptyEntries);
            if (info.Length >= 3)
            {
                rows.Add(info);
            }
        }
        return rows;
    }

    public static void Parse1Ints(string str, ref int value)
    {
        value = int.Parse(str);
    }

    public static void ParseSpeed(string str, ref float value)
    {
        value = ParseFloat(str);
    }

    public static float ParseFloat(string str)
    {
        return float.Parse(str, CultureInfo.InvariantCulture);
    }

    public static void Parse2Ints(string str, ref int value1, ref int value2)
    {
        string[] values = str.Split(splitSub);
        value1 = int.Parse(values[0]);
        value2 = int.Parse(values[1]);
    }

    public static void Parse3Ints(string str, ref int value1, ref int value2, ref int value3)
    {
        string[] values = str.Split(splitSub);
        value1 = int.Parse(values[0]);
        value2 = int.Parse(values[1]);
        value3 = int.Parse(values[2]);
    }

    public static void ParseAvoidDir(string str, ref AvoidDir avoidDir)
    {
        avoidDir = ParseEnum<AvoidDir>(str);
    }

    public static void ParseSwordDir(string str, ref FingerGestures.SwipeDirection swordDir)
    {
        swordDir = ParseSwordDir(str);
    }

    public static FingerGestures.SwipeDirection ParseSwordDir(string str)
    {
        return ParseEnum<FingerGestures.SwipeDirection>(str);
    }

    public static void ParaseAttackType(string str, ref AttackType attackType)
    {
        attackType = ParseEnum<AttackType>(str);
    }

    /// <summary>
    /// A price cell is "Type|amount", e.g. "Diamond|5".
    /// </summary>
    public static void ParsePrice(string str, ref PriceType priceType, ref int price)
    {
        string[] values = str.Split(splitSub);
        priceType = ParseEnum<PriceType>(values[0]);
        price = int.Parse(values[1]);
    }

    public static T ParseEnum<T>(string str)
    {
        return (T)Enum.Parse(typeof(T), str.Trim());
    }

    public static List<int> ParseIntList(string str)
    {
        List<int> list = new List<int>();
        foreach (string value in str.Split(splitSub))
        {
            list.Add(int.Parse(value));
        }
        return list;
    }

    public static List<T> ParseEnumList<T>(string str)
    {
        List<T> list = new List<T>();
        foreach (string value in str.Split(splitSub))
        {
            list.Add(ParseEnum<T>(value));
        }
        return list;
    }
}
