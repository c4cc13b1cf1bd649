using UnityEngine;

/// <summary>
/// The player model shown in the menus. It is built once through PlayerGenerator, lent to the fight
/// (PlayerGenerator takes player and clears it) and handed back with SetPlayerInit.
/// </summary>
public class UIGenneratePlayer : MonoBehaviour
{
    public static GameObject player;
    public static Shader shader;
    public static bool HasGenneratePlayer = false;

    public delegate void AfterChangeDress();

    public Vector3 initPosition = Vector3.zero;
    public float rotateSpeed = 0.5f;

    private static UIGenneratePlayer instance;
    private PlayerGenerator generator;
    private AfterChangeDress afterChangeDress;
    private bool rotateEnable;
    private float lastMouseX;

    public static UIGenneratePlayer GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        // The first copy lives across scene loads; the loading scene's later copies remove themselves.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
        generator = gameObject.AddComponent<PlayerGenerator>();
    }

    void Start()
    {
        if (instance == this && !HasGenneratePlayer)
        {
            GenerateModel();
        }
    }

    private void GenerateModel()
    {
        generator.AfterGenratePlayer = AfterGenerate;
        generator.StartCoroutine(generator.GeneratePlayer(Player.GetPlayerConfig(PlayerPropertiesLoad.GetPlayerInfo()), null));
    }

    private void AfterGenerate(GameObject character, object para)
    {
        SetPlayerInit(character);
        HasGenneratePlayer = true;
        if (afterChangeDress != null)
        {
            AfterChangeDress callback = afterChangeDress;
            afterChangeDress = null;
            Show();
            callback();
        }
    }

    /// <summary>
    /// Takes the model (back) as the menus' model, hidden until Show.
    /// </summary>
    public void SetPlayerInit(GameObject character)
    {
        player = character;
        player.transform.parent = transform;
        SetInitPos();
        player.SetActiveRecursively(false);
    }

    public void Show()
    {
        if (player != null)
        {
            player.SetActiveRecursively(true);
        }
    }

    public void SetInitPos()
    {
        if (player != null)
        {
            player.transform.localPosition = initPosition;
            player.transform.localRotation = Quaternion.identity;
        }
    }

    public void RotateEnable(bool enable)
    {
        rotateEnable = enable;
        lastMouseX = Input.mousePosition.x;
    }

    /// <summary>
    /// Builds the model again in the saved equipment, then calls back.
    /// </summary>
    public void ChanggePlayerDress(AfterChangeDress callback)
    {
        if (player != null)
        {
            Destroy(player);
            player = null;
        }
        afterChangeDress = callback;
        GenerateModel();
    }

    void Update()
    {
        // A drag turns the model while the menus allow it.
        if (rotateEnable && player != null && Input.GetMouseButton(0))
        {
            player.transform.Rotate(0, (lastMouseX - Input.mousePosition.x) * rotateSpeed, 0);
        }
        lastMouseX = Input.mousePosition.x;
    }
}
