using UnityEngine;

/// <summary>
/// 所有的接收和发送消息的逻辑基类,和拥有唯一ID对象
/// </summary>
public class MyBaseGameEntity
{
    /// <summary>
    ///<remarks>控制有效的ID大小</remarks>
    /// </summary>
    static int m_iNextValidID = 0;

    /// <summary>
    ///<remarks>ID数值</remarks>
    /// </summary>
    private int m_ID;

    /// <summary>
    ///<remarks>构造方法,确保每一个实体框架都有一个唯一的ID号</remarks>
    /// </summary>
    public MyBaseGameEntity()
    {
        // Takes the current counter value, so the first entity after a reset gets id 0.
        SetID(GetNextValidID());
    }

    /// <summary>
    /// 构造方法,绑定指定的ID值
    /// </summary>
    public MyBaseGameEntity(int id)
    {
        SetID(id);

    }

    /// <summary>
    ///<remarks>设置ID信息，若val&lt;m_iNextValidID，忽略</remarks>
    /// </summary>
    /// <param name="val">要设置的ID号</param>
    /// <returns>无返回值</returns>
    void SetID(int val)
    {
        // Only an id at or above the counter is stored. The counter then moves just past that id.
        if(val >= m_iNextValidID)
        {
            m_ID = val;
            m_iNextValidID = val + 1;
        }
        // The entity is registered with EntityManager on every call, whether or not the id was
        // stored.
        EntityManager.GetInstance().RegisterEntity(this);
    }
    /// <summary>
    ///<remarks>虚拟方法,具体由子类继承实现,框架实体处理消息</remarks>
    /// </summary>
    /// 
    /// <returns>true:如果消息已被处理</returns>
    /// <returns>否则：返回false</returns>
    public virtual bool HandleMessage(Telegram telegram)
    {
        return false;
    }

    /// <summary>
    ///<remarks>返回获取下一个ID的可用值</remarks>
    /// </summary>
    public static int GetNextValidID()
    {
        return m_iNextValidID;
    }

    /// <summary>
    ///<remarks></remarks>重置ID的下一个可用值，逻辑上从0开始。
    /// </summary>
    public static void ResstNextValidID()
    {
        // Only the counter is reset. Entities created earlier keep their ids, so new entities can
        // receive the same ids again.
        m_iNextValidID = 0;
    }

    /// <summary>
    /// 返回ID的值
    /// </summary>
    /// <returns>int型，当前ID的值</returns>
    public int ID()
    {
        return m_ID;
    }
    /// <summary>
    /// 返回父游戏对象，玩家主界面对象为根节点
    /// </summary>
    public virtual object GetParent()
    {
        return null;
    }
}
