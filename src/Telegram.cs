/*
 * A message record with sender and receiver ids, a message type, a dispatch time and an untyped
 * payload. Two telegrams compare equal when ids and type match and their dispatch times differ by
 * less than smallestDelay, so near-simultaneous duplicates count as one. extraInfo plays no part
 * in equality. The ordering operators compare dispatch time only for telegrams that are not equal.
 */
using UnityEngine;
using System;

/// <summary>
/// 消息传递的基类
/// </summary>
public class Telegram
{
    /// <summary>
    /// this telegram struct defines a message used to direct the 
    /// communication between agents
    /// </summary>
    ///<remarks>消息分派延迟的缩短范围,分派发送不得超过设定的延迟时间</remarks>
    public const float smallestDelay = 0.25f;

    /// <summary>
    ///<remarks>消息的发送实体Id</remarks>
    /// </summary>
    public int sender;

    /// <summary>
    ///<remarks>消息的接收实体Id</remarks>
    /// </summary>
    public int receiver;

    /// <summary>
    ///<remarks>远程控制发送消息的枚举类别格式,参见FSMMessageType</remarks>
    /// </summary>
    public FSMMessageType msg;

    /// <summary>
    ///<remarks>保留消息的 发送的时间</remarks>
    /// </summary>
    public float dispatchTime;

    /// <summary>
    ///<remarks>消息附加信息，不保证是何种类型</remarks>
    /// </summary>
    public System.Object extraInfo;

    /// <summary>
    /// Ids and time use -1 and the type uses NULL as empty markers; extraInfo stays null.
    /// </summary>
    public Telegram()
    {
        sender = -1;
        receiver = -1;
        msg = FSMMessageType.NULL;
        dispatchTime = -1;
    }

    public Telegram(float time, int sender, int receiver, FSMMessageType msg)
    {
        this.sender = sender;
        this.receiver = receiver;
        this.msg = msg;
        this.dispatchTime = time;
    }

    public Telegram(float time, int sender, int receiver, FSMMessageType msg, System.Object extraInfo)
    {
        this.sender = sender;
        this.receiver = receiver;
        this.msg = msg;
        this.dispatchTime = time;
        this.extraInfo = extraInfo;
    }

    public override bool Equals(System.Object t)
    {
        Telegram t1 = (Telegram)t;
        // Times 1.0 and 1.2 differ by 0.2, which is under 0.25, so they match; 1.0 and 1.25 do
        // not.
        return (Math.Abs(this.dispatchTime - t1.dispatchTime) < smallestDelay) && (this.sender == t1.sender)
            && (this.receiver == t1.receiver) &&(this.msg == t1.msg);
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public static bool operator == (Telegram t1, Telegram t2)
    {
        // A reference check comes first, so two nulls are equal and one null against a telegram is
        // not.
        if (System.Object.ReferenceEquals(t1, t2))
            return true;
        if (System.Object.ReferenceEquals(t1, null) || System.Object.ReferenceEquals(t2, null))
            return false;
        return (Mathf.Abs(t1.dispatchTime - t2.dispatchTime) < smallestDelay) && (t1.sender == t2.sender)
            && (t1.receiver == t2.receiver) && (t1.msg == t2.msg);
    }
    public static bool operator !=(Telegram t1, Telegram t2)
    {
        return !(t1 == t2);
    }
    public static bool operator <(Telegram t1, Telegram t2)
    {
        // Because == runs first, two telegrams with the same ids and type at 1.0 and 1.1 are
        // neither less nor greater than each other.
        if (t1 == t2)
            return false;
        else
            return t1.dispatchTime < t2.dispatchTime;
    }
    public static bool operator >(Telegram t1, Telegram t2)
    {
        if (t1 == t2)
            return false;
        else
            return t1.dispatchTime > t2.dispatchTime;
    }
}
