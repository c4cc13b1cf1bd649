/*
 * Hands out random ints and floats from Unity's global generator and logs every value in two
 * static lists, so a run can be read back in the same order. When isPlayingBack is false, each
 * draw is appended to its list. When it is true, draws are read from the list at a per-type
 * cursor, and once the cursor passes the end a fresh value is drawn and appended, with the cursor
 * still advanced. Int and float logs keep separate cursors, and ClearMyRange empties and rewinds
 * both.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyRange
{
    public static List<float> randomFloat = new List<float>(); //random 种子
    public static List<int> randomInt = new List<int>(); //random 种子
    public static int randomFloatCurrentIndex = 0; //当前读取数组到哪一个位置
    public static int randomIntCurrentIndex = 0; //当前读取数组到哪一个位置
    /// <summary>
    /// Chooses between reading the logs (true) and appending to them (false); it starts false, so
    /// by default every call records.
    /// </summary>
    static bool isPlayingBack = false;

    public static int GetRandomInt(int seed, int min, int max)
    {
        int result = 0;
        // Reseeds Unity's shared generator, so later Random calls anywhere continue from this seed
        // until it is reseeded.
        Random.seed = seed;
        if (isPlayingBack)
        {
            //是回放
            if (randomIntCurrentIndex >= randomInt.Count)
            {
                //没有录到数组
                randomIntCurrentIndex += 1;
                // Unity's integer Range excludes its upper bound, so max + 1 makes max reachable:
                // min 1 and max 6 give 1 to 6.
                randomInt.Add(Random.Range(min, max + 1));
                result = randomInt[randomInt.Count - 1];
            }
            else
            {
                // Post-increment reads the current entry, then moves the cursor to the next one.
                result = randomInt[randomIntCurrentIndex++];
            }
        }
        else
        {
            //录像录数组
            randomInt.Add(Random.Range(min, max + 1));
            result = randomInt[randomInt.Count - 1];
        }
        return result;
    }

    /// <summary>
    /// Follows the same record and replay path as the seeded overload, but draws from the
    /// generator's current state.
    /// </summary>
    public static int GetRandomInt(int min, int max)
    {
        int result = 0;
        if (isPlayingBack)
        {
            //是回放
            if (randomIntCurrentIndex >= randomInt.Count)
            {
                //没有录到数组
                randomIntCurrentIndex += 1;
                randomInt.Add(Random.Range(min, max + 1));
                result = randomInt[randomInt.Count - 1];
            }
            else
            {
                result = randomInt[randomIntCurrentIndex++];
            }
        }
        else
        {
            //录像录数组
            randomInt.Add(Random.Range(min, max + 1));
            result = randomInt[randomInt.Count - 1];
        }
        return result;
    }

    public static float GetRandomFloat(int seed, float min, float max)
    {
        float result = 0;
        // Unlike the int overload, a seed of zero or below leaves the generator as it is, so it
        // continues its existing sequence.
        if (seed > 0)
        {
            Random.seed = seed;
        }
        if (isPlayingBack)
        {
            //是回放
            if (randomFloatCurrentIndex >= randomFloat.Count)
            {
                //没有录到数组
                randomFloatCurrentIndex += 1;
                // The float Range needs no +1 because both bounds can be returned.
                randomFloat.Add(Random.Range(min, max));
                result = randomFloat[randomFloat.Count - 1];
            }
            else
            {
                float value = randomFloat[randomFloatCurrentIndex];
                randomFloatCurrentIndex += 1;
                result = value;
            }
        }
        else
        {
            //录像录数组
            randomFloat.Add(Random.Range(min, max));
            result = randomFloat[randomFloat.Count - 1];
        }
        return result;
    }

    public static float GetRandomFloat(float min, float max)
    {
        float result = 0;
        if (isPlayingBack)
        {
            //是回放
            if (randomFloatCurrentIndex >= randomFloat.Count)
            {
                //没有录到数组
                randomFloatCurrentIndex += 1;
                randomFloat.Add(Random.Range(min, max));
                result = randomFloat[randomFloat.Count - 1];
            }
            else
            {
                float value = randomFloat[randomFloatCurrentIndex];
                randomFloatCurrentIndex += 1;
                result = value;
            }
        }
        else
        {
            //录像录数组
            randomFloat.Add(Random.Range(min, max));
            result = randomFloat[randomFloat.Count - 1];
        }
        return result;
    }

    /// <summary>
    /// Call this before a new recording or playback so both cursors start at the first logged
    /// value.
    /// </summary>
    public static void ClearMyRange()
    {
        randomFloat.Clear();
        randomInt.Clear();
        randomFloatCurrentIndex = 0;
        randomIntCurrentIndex = 0;
    }
}
