/*
 * Tracks a limited count of consecutive avoids, shown as matching pairs of left and right objects,
 * and refills that count one at a time on a timer. SubAAvoidDefend spends one avoid and turns
 * refilling on. Update adds one back each time the regulator reports that its period has ended.
 * AddAAvoidDefend and ResetAvoidNumber turn refilling off once the count is back at
 * ParamLoader.MaxContinueAvoidNumber.
 */
using UnityEngine;

public class UIButtonAvoidCtrl : MonoBehaviour
{
    public GameObject[] objectLeft;

    public GameObject[] objectRight;

    public bool enableAvoidReback;

    /// <summary>
    /// Current count. SetCurrentAvoidNumber keeps it between 0 and the maximum by ignoring any
    /// value outside that range.
    /// </summary>
    private int currentAvoidNumber = 4;

    private FlexibleTimeRegulator rebackTimeRegulator = new FlexibleTimeRegulator();
    public void ResetAvoidNumber()
    {
        currentAvoidNumber = ParamLoader.MaxContinueAvoidNumber;
        enableAvoidReback = false;
        SetCurrentAvoidNumber(currentAvoidNumber);
    }
    public void SetCurrentAvoidNumber()
    {
        SetCurrentAvoidNumber(currentAvoidNumber);
    }
    /// <summary>
    /// Both object arrays need at least MaxContinueAvoidNumber entries, because the second loop
    /// hides every slot from showNumber up to the maximum.
    /// </summary>
    public void SetCurrentAvoidNumber(int showNumber)
    {
        if (showNumber < 0 || showNumber > ParamLoader.MaxContinueAvoidNumber)
        {
            return;
        }
        currentAvoidNumber = showNumber;
        for (int i = 0; i < showNumber; i++)
        {
            objectLeft[i].SetActiveRecursively(true);
            objectRight[i].SetActiveRecursively(true);
        }
        for (int i = showNumber; i < ParamLoader.MaxContinueAvoidNumber; i++)
        {
            objectLeft[i].SetActiveRecursively(false);
            objectRight[i].SetActiveRecursively(false);
        }
        if (currentAvoidNumber == ParamLoader.MaxContinueAvoidNumber)
        {
            rebackTimeRegulator.ResetPeriodTime(ParamLoader.AvoidRebackTime);
            enableAvoidReback = false;
        }
    }
    public bool SubAAvoidDefend()
    {
        // With no avoids left the spend fails, but refilling is still switched on.
        if (currentAvoidNumber < 1)
        {
            enableAvoidReback = true;
            return false;
        }
        else
        {
            currentAvoidNumber--;
            SetCurrentAvoidNumber(currentAvoidNumber);
            // The period restarts only on the first spend from a full count. For example, with a
            // maximum of 4, going from 4 to 3 restarts it, while going from 3 to 2 leaves the
            // running period alone.
            if (currentAvoidNumber == ParamLoader.MaxContinueAvoidNumber - 1)
            {
                rebackTimeRegulator.ResetPeriodTime(ParamLoader.AvoidRebackTime);
                enableAvoidReback = true;
            }
            else
            {
                enableAvoidReback = true;
            }
            return true;
        }
    }
    public void AddAAvoidDefend()
    {
        if (currentAvoidNumber >= ParamLoader.MaxContinueAvoidNumber)
        {
            rebackTimeRegulator.ResetPeriodTime(ParamLoader.AvoidRebackTime);
            enableAvoidReback = false;
            return;
        }
        currentAvoidNumber++;
        SetCurrentAvoidNumber(currentAvoidNumber);
        if (currentAvoidNumber >= ParamLoader.MaxContinueAvoidNumber)
        {
            rebackTimeRegulator.ResetPeriodTime(ParamLoader.AvoidRebackTime);
            enableAvoidReback = false;
        }
        else
        {
            enableAvoidReback = true;
        }
    }
    void Update()
    {
        if (enableAvoidReback && rebackTimeRegulator.IsTimeEnd())
        {
            // ReEnableRegulator is called before the add, and the add switches refilling off once
            // the count reaches the maximum.
            rebackTimeRegulator.ReEnableRegulator();
            AddAAvoidDefend();
        }
    }
}
