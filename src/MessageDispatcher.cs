/*
 * Delivers a message to one registered entity right away. DispatchMsg looks up the receiver id
 * through EntityManager's singleton and wraps sender, receiver, message type and an optional
 * payload in a Telegram with dispatch time zero. Discharge then calls the receiver's HandleMessage
 * and ignores its return value. A single lazily created instance is reached through GetInstance.
 */
using UnityEngine;

/// <summary>
/// 消息传递分发的中心
/// </summary>
public class MessageDispatcher
{
    /// <summary>
    /// to make code easier to read
    ///<remarks>全局宏定义，紧急消息传递，不需要延迟发送时间</remarks>
    /// </summary>
    public const float SEND_MSG_IMMEDIATELY = 0.0f;


    /// <summary>
    ///<remarks>全局宏定义，非消息传递无附加信息</remarks>
    /// </summary>
    public const int NO_ADDITIONAL_INFO = 0;

    /// <summary>
    ///<remarks>全局宏定义，消息发送者的Id无关紧要</remarks>
    /// </summary>
    public const int SENDER_ID_IRRELEVANT = -1;



    /// <summary>
    /// 实例化自己
    /// </summary>
    private static MessageDispatcher instance;
    private MessageDispatcher() { }

    /// <summary>
    /// The first call creates the instance, and every later call returns that same object.
    /// </summary>
    public static MessageDispatcher GetInstance()
    {
        if (instance == null)
        {
            instance = new MessageDispatcher();
        }
        return instance;
    }
    /// <summary>
    /// 消息处理中心
    /// </summary>
    private void Discharge(MyBaseGameEntity pReceiver, Telegram telegram)
    {
        if (pReceiver != null)
        {
            pReceiver.HandleMessage(telegram);
        }
    }

    public void DispatchMsg(int sender, int receiver, FSMMessageType msg)
    {
        MyBaseGameEntity pReceiver = EntityManager.GetInstance().GetEntityFromID(receiver);
        // An id that EntityManager does not resolve drops the message silently, and no telegram is
        // built.
        if (pReceiver == null)
        {
            return;
        }
        // The time 0f is the value of SEND_MSG_IMMEDIATELY, so the telegram is marked as
        // undelayed.
        Telegram telegram = new Telegram(0f, sender, receiver, msg);
        Discharge(pReceiver, telegram);
    }
    /// <summary>
    /// Same path as the overload above, but the payload is stored in the telegram's extraInfo for
    /// the receiver to cast.
    /// </summary>
    public void DispatchMsg(int sender, int receiver, FSMMessageType msg,object AdditionalInfo)
    {
        MyBaseGameEntity pReceiver = EntityManager.GetInstance().GetEntityFromID(receiver);
        if (pReceiver == null)
        {
            return;
        }
        Telegram telegram = new Telegram(0f, sender, receiver, msg, AdditionalInfo);
        Discharge(pReceiver, telegram);
    }

    public void DispatchMsg(MessageSendTarget messageTarget, int sender, FSMMessageType msg, object AdditionalInfo)
    {
    }
    public void DispatchDelayedMessages()
    {

    }

}
