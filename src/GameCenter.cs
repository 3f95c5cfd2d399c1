/*
 * Boots the client and drives its network loop. Awake builds the NetClient first and then every
 * manager; each manager registers its message handlers on that client in its constructor. Start
 * opens the connection once all Awake calls are done. Update calls Dispatch every frame so server
 * replies reach the managers on the main thread, and OnDestroy and GameExit close the socket. The
 * managers are static fields that the whole game shares.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// The game's root object: creates the managers, connects to the server and, each frame, hands the
/// server's messages to the managers on the main thread.
/// </summary>
public class GameCenter : MonoBehaviour
{
    public static GameCenter instance;

    public static NetClient netClient;
    public static UIMng uIMng;
    public static MessageMng messageMng;
    public static LoginMng loginMng;
    public static MainPlayerMng mainPlayerMng;
    public static InventoryMng inventoryMng;
    public static SystemSettingMng systemSettingMng;
    public static GuildMng guildMng;
    public static HeroKillerMng heroKillerMng;
    public static EntourageMng entourageMng;
    public static RelicMng relicMng;
    public static MyFriendMng newMyFriendMng;
    public static MyFriendMng myFriendMng;
    public static PetMng petMng;
    public static SkillMng skillMng;
    public static MallMng mallMng;
    public static WildBossMng wildBossMng;
    public static PreviewManager previewManager;
    public static DungeonMng dungeonMng;
    public static TeamMng teamMng;
    public static BattleFieldMng battleFieldMng;
    public static MoveSandMng moveSandMng;
    public static TaskMng taskMng;
    public static LargeMapMng largeMapMng;
    public static CommonRewardMng commonRewardMng;
    public static RandomChestMng randomChestMng;

    public static MainPlayer curMainPlayer;
    public static GameStage curGameStage;

    void Awake()
    {
        instance = this;
        // Keeps this object, and with it the per-frame Dispatch, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        curMainPlayer = null;
        curGameStage = new GameStage();
        // Must come before the managers, because their constructors call netClient.Register.
        netClient = new NetClient();
        uIMng = new UIMng();
        messageMng = new MessageMng();
        loginMng = new LoginMng();
        mainPlayerMng = new MainPlayerMng();
        inventoryMng = new InventoryMng();
        systemSettingMng = new SystemSettingMng();
        guildMng = new GuildMng();
        heroKillerMng = new HeroKillerMng();
        entourageMng = new EntourageMng();
        relicMng = new RelicMng();
        myFriendMng = new MyFriendMng();
        // Both fields point to the same manager, so handlers registered once serve callers of
        // either name.
        newMyFriendMng = myFriendMng;
        petMng = new PetMng();
        skillMng = new SkillMng();
        mallMng = new MallMng();
        wildBossMng = new WildBossMng();
        previewManager = new PreviewManager();
        dungeonMng = new DungeonMng();
        teamMng = new TeamMng();
        battleFieldMng = new BattleFieldMng();
        moveSandMng = new MoveSandMng();
        taskMng = new TaskMng();
        largeMapMng = new LargeMapMng();
        commonRewardMng = new CommonRewardMng();
        randomChestMng = new RandomChestMng();
    }

    void Start()
    {
        // Connecting in Start rather than Awake means every manager has registered its handlers
        // before the connection opens.
        loginMng.C2S_Connect();
    }

    void Update()
    {
        netClient.Dispatch();
    }

    void OnDestroy()
    {
        netClient.Close();
    }

    public void GameExit()
    {
        netClient.Close();
        Application.Quit();
    }
}
