using System.Collections.Generic;

/// <summary>
/// 实体管理器: every MyBaseGameEntity registers here under its id, and MessageDispatcher looks the
/// receiver of a telegram up by that id. Registering an id again replaces the earlier entity.
/// </summary>
public class EntityManager
{
    private static EntityManager instance;
    private Dictionary<int, MyBaseGameEntity> entityMap = new Dictionary<int, MyBaseGameEntity>();

    private EntityManager() { }

    public static EntityManager GetInstance()
    {
        if (instance == null)
        {
            instance = new EntityManager();
        }
        return instance;
    }

    public void RegisterEntity(MyBaseGameEntity entity)
    {
        entityMap[entity.ID()] = entity;
    }

    /// <summary>
    /// Returns null for an id nobody registered, so the dispatcher drops that message.
    /// </summary>
    public MyBaseGameEntity GetEntityFromID(int id)
    {
        MyBaseGameEntity entity;
        entityMap.TryGetValue(id, out entity);
        return entity;
    }
}
