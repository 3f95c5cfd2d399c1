/*
 * Declares the game's shared enumerations: skill, buff and attack kinds, actor stat and currency
 * tags, window and layer identifiers, scene, dungeon and battle kinds, chat channels, equipment
 * slots and families, and numeric action and message codes. Most members carry explicit values,
 * and several enums leave gaps or start above 0, so their numbers read as fixed codes rather than
 * positions. Where values are implicit, each member is one more than the one before. Adding,
 * removing or reordering such members changes the values of every member after it.
 */
using UnityEngine;

/// <summary>
/// Same member names and the same values, 0 and 1, as ConnectCameraType, which spells its values
/// out.
/// </summary>
public enum AI
{
    FOCUS,
    IGNORE
}

public enum AbilityHitAnimType
{
    ByClient = 0,
    ByServer = 1
}

public enum AbilityType
{
    /// <summary>
    /// default(AbilityType) is Normal (0), not MoveBack, because MoveBack is the only negative
    /// member.
    /// </summary>
    MoveBack = -1,
    Normal = 0,
    MoveON = 1,
    STOP = 2
}

public enum ActionResult
{
    REMAIN = 0,
    DEAD = 1
}

public enum ActionType
{
    NONE = 0,	//不会影响
    ONCE = 1,	//顺序执行一次
    RANDOM = 2,	//随机执行一个
    LOOP = 3,	//顺序循环
    RANDOMINTERVAL = 4,	//100%概率随机执行一个
}

public enum ActionTypeAfterReach
{
    None = 0,
    WildeTreature = 1
}

public enum ActionUIType
{
    PROGRESSBAR,
    LIFEBAR,
    SELFBUBBLE,
    TARGETBUBBLE,
}

public enum ActiveMinderType
{
    Road = 1,
    OpenWnd = 2
}

public enum ActiveTime
{
    TIMEFRONT = 0,
    INTIME = 1,
    TIMEAFTER = 2
}

/// <summary>
/// Tags fall into bands: 201–218, 301–311 with 302 and 303 unused, 7001–7012, and 9001–9033 with
/// 9025 unused.
/// </summary>
public enum ActorBaseTag
{
    //base
    Level = 201,
    CurHP = 202,
    CurMP = 203, 
    Exp = 204,
    Coin = 205,
    Diamond = 206,
    ExpGetDaily = 207,
    GoldGetDaily = 208,
    BindDiamond = 209,
    FightValue = 210,
    GuildSeal = 211,
    Hornor = 212,
    MilitaryLv = 213,
    PeakLv = 214,
    VipLevel = 215,
    VipExp = 216,
    Tird = 217,
    Physical = 218,

    //limit
    LevelLimit = 301,
    ExpLimit = 304,
    CoinLimit = 305,
    DiamondLimit = 306,
    ExpDailyLimit = 307,
    CoinDailyLimit = 308,
    ExtraExp = 309,  // 额外经验
    Emblem = 310,   //勋章
    EternalCoin = 311,   //永恒币

    JKCPiece = 7001,
    LYZJPiece = 7002,
    YLPiece = 7003,
    XYHBPiece = 7004,
    LJJZPiece = 7005,
    HXHFPiece = 7006,
    GEDZLPiece = 7007,
    JYPiece = 7008,
    WJPiece = 7009,
    ZWPiece = 7010,
    YZPiece = 7011,
    ZHBPiece = 7012,
    JANStone = 9001,
    WYWStone = 9002,
    AESSStone = 9003,
    WLAStone = 9004,
    TLDStone = 9005,
    SEStone = 9006,
    WSEStone = 9007,
    XEWStone = 9008,
    ALLYStone = 9009,
    MWStone = 9010,
    NSStone = 9011,
    AGWStone = 9012,
    MDSStone = 9013,
    BWEStone = 9014,
    BBStone = 9015,
    DLYStone = 9016,
    MDLSStone = 9017,
    TYSStone = 9018,
    HYSStone = 9019,
    FYSStone = 9020,
    HGStone = 9021,
    ALJStone = 9022,
    RWDEStone = 9023,
    FKLFStone = 9024,
    GLTXMStone = 9026,
    MLNEStone = 9027,
    DYNStone = 9028,
    BFYGStone = 9029,
    /// <summary>
    /// The numbers in these names are not the values: TwentyNineStone is 9030 and ThirtyTwoStone is
    /// 9033.
    /// </summary>
    TwentyNineStone = 9030,
    ThirtyStone = 9031,
    ThirtyOneStone = 9032,
    ThirtyTwoStone = 9033,
    /// <summary>
    /// TOTAL is 9034, one past the highest tag, so it bounds the values; it is not a count of the
    /// members.
    /// </summary>
    TOTAL = 9034,
}

public enum ActorPropertyTag
{
    STR = 1,  //力量
    AGI = 2,  //敏捷
    STA = 3,  //体力
    INT = 4,  //智力
    SPI = 5,  //精神
    ATK = 101, //物理攻击
    DEF = 102, //物理防御
    DEFIGNORE = 103, //无视防御
    HPLIMIT = 104,  //生命最大
    MPLIMIT = 105, //法力最大
    CRI = 106, //暴击
    CRIDMG = 107, //暴击伤害
    TOUGH = 108, //韧性
    HIT = 109, //命中
    DOD = 110, //闪避
    CD = 111, //冷却
    DMGRATE = 112, //增伤比例
    DMGDOWNRATE = 113, //减伤比例
    BLOCKRATE = 114,  //招架
    BLOCKDMGDOWNRATE = 115,  //招架减伤比例
    REALDMG = 116, //真实伤害
    STIFLE = 117, //窒息
    LONGSUFFERING = 118, //忍耐
    MOVESPD = 119,  //移动速度
    FIRSTAID = 120, //治疗
    /// <summary>
    /// TOTAL is 311, far above FIRSTAID (120), so it is not a member count; LONG_SUFFERING after it
    /// is 312, a separate value from LONGSUFFERING (118).
    /// </summary>
    TOTAL = 311,

    LONG_SUFFERING = 312,
}

/// <summary>
/// Implicit members count on from the previous value. Horsefood is 7, then OpenHeroChallengeWnd is
/// set to 6 and OpenWildbossWnd to 11, and ABYSS is set to 7. StoryDungon, HeroExpedition and
/// BoxClub follow as 8, 9 and 10. So OpenGebulingWnd equals OpenHeroChallengeWnd, and Horsefood
/// equals ABYSS.
/// </summary>
public enum AdventureType
{
    None,
    Dungeon,
    Arena,
    PostReward,
    SearchTreasure,
    OpenTrialsWnd,
    OpenGebulingWnd,
    Horsefood,
    OpenHeroChallengeWnd = 6,
    OpenWildbossWnd = 11,
    ABYSS = 7,
    StoryDungon,
    HeroExpedition,
    BoxClub,

}

public enum AlertAreaType
{
    NONE = 0,
    SECTOR30 = 1,
    SECTOR45 = 2,
    SECTOR60 = 3,
    SECTOR90 = 4,
    SECTOR135 = 5,
    SECTOR180 = 6,
    SECTOR270 = 7,
    SECTOR360 = 8,
    RECT = 9,
    DES_POINT = 10,
}

public enum AlertModel
{
    NO = 0,
    DIALOG = 1,
    PUSHWORD = 2
}

public enum AlxResource
{

    None = 0,
    One = 1,
    Two = 2,
    Three = 3,
}

public enum ArenaAction
{
    ARENAINFO = 33,
    CHALLENGERS = 34,
    RECORD = 35,
    ARENACD = 36,
    ASKCHALLENGE = 37,
}

public enum ArrowFlyType
{
    NONE = 0, SKY = 1, LAND = 2
}

public enum AssetPathType
{
    StreamingAssetsPath,
    PersistentDataPath,
    DataPath,
    TemporaryCachePath,
    Http,
}

public enum AssetType
{
    texture,
    material,
    shader,
}

public enum AttackResultType
{
    ATT_SORT_NARMAL = 0,
    ATT_SORT_DODGE = 1,
    ATT_SORT_CRIT = 2,
    ATT_SORT_HIGHDEF = 3
}

public enum AuthorityType
{
    NONE = 0,
    NO = 1,
    VIP = 2,
    MILITARY = 3
}

public enum BagFunType
{
    Normal,
    Recycle,
    Synthesis,
}

public enum BattleFieldType
{
    None = 0,
    Camp = 1,
    Brawling = 2,
    Cooperation = 3
}

public enum BattleMap
{

    MapOne = 1,
    MapTwo = 2,
    MapThree = 3,
    MapFour = 4,
    MapFive = 5

}

/// <summary>
/// Monday is 1 and Sunday is 7, unlike System.DayOfWeek, where Sunday is 0; a direct cast from
/// DayOfWeek turns Sunday into Everyday.
/// </summary>
public enum BattleOpenDays
{
    Everyday = 0,
    Monday = 1,
    Tuesday = 2,
    Wednesday = 3,
    Thursday = 4,
    Friday = 5,
    Saturday = 6,
    Sunday = 7

}

public enum BattleReport
{
    None = 0,
    Resource = 1,
    Flag = 2,
    Melee = 3,
    FightPointOne = 4,
    FightPointTwo = 5,
    DartProtect = 6,
    Moba = 7,
    Dyhbl = 8,
    Hyzwdfn = 9,
    Syswz=10,
    Rmrg=11,
    Emgc = 12,
}

public enum BattleResult
{
    None,
    Win,
    Fail
}

/// <summary>
/// Values form two bands, 54–56 and 8026–8037, and are not listed in numeric order.
/// </summary>
public enum BattlecActionType
{

    AskBattleTimes = 8035,
    AskMatchBattle = 8026,
    AskCancleBattle = 8027,
    AskBattleSure = 8037,
    AskBattleDamage = 54,
    TeamLeaderEnter = 55,//队长点击开始匹配
    TeamateConfirm = 56,//组队成员确认

}

public enum BossType
{
    NONE = 0,
    TOGETHER = 1,
    FIGHT = 2
}

public enum BoxingClubAction
{
    BOXINGCLUBINFO = 70,
    FIRSTREWARD = 71,
    RESET = 72,
    CHALLENGE = 73,
    SWEEP = 74,
    AGAIN = 75,
}

public enum BuffControlSortType
{
    NONE = 0,
    FREEZE = 1,
    FEAR = 2,
    SLEEP = 3,
    BANISH = 4,
    SILENT = 5,
    PERSISTENT = 6,
    STUN = 7,
    DURATIVE = 8,
    TAUNT = 9
}

public enum BuffDisplayType
{
    NONE = 0,
    CHAIN = 1
}

public enum BuffImpactAreaType
{
    NONE = 0,
    CYCLE = 1,
    RECT = 2,
    SECTOR = 3,
    RING = 4,
    POINT = 5
}

public enum BuffMapCleanType
{
    NONE = 0,
    KEEP = 1,
    CLEAN = 2,
    HOMECLEAN = 3
}

public enum BuffRiderEnableType
{
    NONE = 0,
    YES = 1,
    NO = 2
}

public enum BuffType
{
    NONE = 0,
    ATTRIBUTE = 1,
    ATTRIBUTEPER = 2,
    RECOVER = 3,
    RECOVERPER = 4,
    EXPINCREPER = 5,
    DMGREDUCE = 6,
    DMGREDUCEPER = 7,
    DMGABSORB = 8,
    THORN = 9,
    COUNTER = 10,
    SHIELD = 11,
    MANASHIELD = 12,
    LIFESTEAL = 13,
    INVIN = 14,
    FORZEN = 15,
    UNDIE = 16,
    TAUNT = 17,
    CONTROLIMMUNE = 18,
    SCRIPT = 19,
    ADDDMG = 20,
    WINDFURY = 21,
    INVISIBLE = 22,
    MODELCHANGE = 23,
    AOEDMG = 24,
    CONTROL = 25,
    UNBREAK = 26,
    PATH = 27
}

/// <summary>
/// Count is 3, the number of levels before it, so it can size arrays indexed by Low, Normal and
/// High.
/// </summary>
public enum CameraHigh
{
    Low=0,
    Normal,
    High,
    Count
}

public enum CameraModel
{
    None=0,
    Normal=1,
    SceneAnima=2,
}

public enum CampAction
{
    VOTE = 24,
    JOINCAMP = 25,
    CONGRESS = 26,
    WORSHIP = 27,
    GETPRIZE = 28,
    ACTIVITY = 29,
    CANWORSHIP = 30,
    CHANGESKILL = 40,
    GETLEADER = 41,
}

public enum CampLeaderTag
{
    CAMP_OFFICE_DEFAULT = 0,
    CAMP_OFFICE_LEADER = 1,
    CAMP_OFFICE_DEPUTY = 2,
}

/// <summary>
/// None is 1, so default(CampType) is 0, which has no name here.
/// </summary>
public enum CampType
{
    None = 1,
    Alliance = 2,
    Tribe = 3
}

public enum CastPoint
{
    SELFCOORDINATE = 0,
    TARGETCOORDINATE = 1,
    SELFROLE = 2,
    TARGETROLE = 3
}

public enum CastType
{
    TARGET = 0,
    NOTARGET = 1
}

public enum ChapterAction
{
    DETAILS = 1072,
    REWARDS = 1073
}

public enum ChargePay
{
    Not = 0,
    HasAct = 1,
}

/// <summary>
/// Starts at 1, so a zero or unset value has no named state.
/// </summary>
public enum ChargeRewardState
{
    CanNotGet = 1,
    CanGet = 2,
    HasGot = 3,
    CannotGetAdvanceReward = 4,//充过钻石，做了周卡或月卡用户，不能领取成长基金红包

}

public enum ChargeRewardType
{
    /// <summary>
    /// 周卡
    /// </summary>
    Week = 1,
    /// <summary>
    /// 月卡
    /// </summary>
    Month = 2,
    /// <summary>
    /// 在线奖励
    /// </summary>
    ChargeLoginReward = 3,
    /// <summary>
    /// 成长基金
    /// </summary>
    ChargeGrowReward = 4,
    /// <summary>
    /// 连冲大礼
    /// </summary>
    ContinueReward = 5,
    /// <summary>
    /// 连续充值
    /// </summary>
    DaysCharge = 6
}

/// <summary>
/// Implicit values run from World 0 to Notice 5. A direct cast to ChatType matches Team, Union and
/// PrivateChat by value. It turns Channel (4) into ChatType.Notice and Notice (5) into an unnamed
/// ChatType.
/// </summary>
public enum ChatChannel
{
    World,      //世界
    Team,   //队伍
    Union,  //工会
    PrivateChat,    //私聊
    Channel,    //传音
    Notice,
}

public enum ChatType
{
    /// <summary>
    /// Default is -1 and All is 0, so default(ChatType) is All rather than Default.
    /// </summary>
    Default = -1,
    All = 0,
    Team = 1,
    Union = 2,
    PrivateChat = 3,
    Notice = 4,
}

public enum ChatUpdateTag
{
    NONE = 0,
    NEWMSG = 1,
    INPUTRECEIVERNAME = 2,
    INPUTCONTENT = 3,
    TABCTRL = 4,
    NAMEPOP = 5,
    VOICEPLAY = 6
}

public enum ClientShowType
{
    NONE = 0,
    Invinciblechop = 1,
    Lightingskill = 2,
    Noturn = 3,
}

public enum CloudMessageType
{
    Invalid,
    SYSTEM,
    PUSH,
    P2P,
    GROUP,
    Max,
}

public enum ConnectCameraType
{
    FOCUS = 0,
    IGNORE = 1
}

public enum ConnectType
{
    NONE = 0,
    TRANSFORM = 1,
    JUMP = 2,
    OPERATE = 3,
    KILL = 4,
    BLOCK = 5,
    TRIGGER = 6,
    BUFF = 7,
    REWARD = 8
}

public enum CurrencyType
{
    YUENAN = 0, DOLLAR = 1
}

public enum DailyActivityType
{
    None,
    Sign,
    Activity,
}

public enum DeadResult
{
    DISPPEAR = 0,
    REMAIN = 1
}

/// <summary>
/// No member has the value 2.
/// </summary>
public enum DefResultType
{
    DEF_SORT_NO = 0,
    DEF_SORT_TREAT = 1,
    DEF_SORT_STIFLE = 3,
    DEF_SORT_KICK2 = 4,  //击飞效果
    DEF_SORT_KICK = 5,   //击退效果
    DEF_SORT_UNTREAT = 6,
    DEF_SORT_NOKICKDOWN = 7,
    DEF_SORT_NOSTIFLE = 8,
    DEF_SORT_NOKICK = 9,
    DEF_SORT_ADDMP = 10,
    DEF_SORT_DELMP = 11,
}

public enum Diff
{
    NORMAL = 0,
    HARD = 1
}

public enum DungeonActionType
{
    AskForDGFreeNum = 15,
    AskForSingleIntoDG = 16,
    ASkForQuitDG = 17,
    AskForResetDG = 18,
    AskMatchQueueCancle = 21,
    AskMatchReadyWndCancle = 22,
    AskMatchReadyWndReady = 23,
    AskSweepDungeon = 8036,

}

public enum DungeonsType
{
    NONE = 0,
    NORMAL = 1,
    GUILD = 2,
    EXP = 3,
    GOLD = 4,
    HERO = 5,
    ARENA = 6,
    GRASS = 7,
    STORY = 8,
    STORYDUNGEONS = 9,
    CLIMBTOWER = 10,
    HARD = 11,
}

/// <summary>
/// Unknown is -1, so a default EResult reads as Success (0), not Unknown.
/// </summary>
public enum EResult
{
    Unknown = -1,
    Success = 0,
    Failed = 1,
    TimeOut = 2,
    Error404 = 3,
    Cancelled = 4,
    NotFound = 5,// can't find the file on storage
}

public enum EntourageActionType : int
{
    ASKALL = 1000,
    ASKSINGLEENTOURAGE = 1001,
    ASKACTIVE = 1002,
    ASKWEAREQ = 1003,
    ASKSKILLUP = 1004,
    ASKUPGRADE = 1005,
    ASKTOFIGHT = 1017,
    ASKALLDETEILS = 1018,
    CANCELFIGHT = 1052,
    FETTERINFO = 1218,
    FETTERUP = 1219,
    SOULLINK = 1220,
    ADDLINK = 1221,
    REDUCELINK = 1222,
    CHANGESTONE = 1257,
    ENTOURAGEADDEXP = 1264,
    USEITEMLOCKLINK = 1307,
    ALLMASTERY = 1309,
    UPMASTERY = 1308, //升级1个
    RESETMASTERY = 1311, //重置

}

public enum EntourageTalkType
{
    NONE = 0,
    CALL = 1,
    IDLE = 2,
    BATTLE = 3,
    BOSS = 4,
    PK = 5,
    REWARDEPIC = 6,
    REWARDLEGEND = 7,
}

/// <summary>
/// Implicit values run from add_pet 1 to add_first 18 in the order listed.
/// </summary>
public enum EquipActionType
{
    None = 0,
    add_pet,
    add_hp,
    add_buff,
    reduce_fatigue,
    add_reward,
    add_exp,
    add_vipexp,
    add_mount,
    add_title,
    add_dress,
    add_task,
    add_bag,
    add_achexp,
    change_name,
    add_heroexp,
    guild_call,
    camp_call,
    add_first,
};

/// <summary>
/// The listing order is not value order. The slots still use each value 0–11 exactly once: head 1
/// to weapon 5, then earrings 6, necklace 7, bracelet 8, badge 9, ring 10, gem 11. The implicit
/// count therefore follows gem as 12.
/// </summary>
public enum EquipSlot
{
    //有效的
    None = 0,
    head,
    body,
    sarmor,
    special,
    weapon,
    badge = 9,
    bracelet = 8,
    ring = 10,
    necklace = 7,
    earrings = 6,
    gem = 11,
    count
}

public enum EquipmentBelongTo
{
    NONE = 0,
    EQUIP = 1,
    BACKPACK = 2,
    STORAGE = 3,
    PREVIEW = 4,
}

public enum EquipmentBindType
{
    UnBind = 0,
    LootBind = 1,// 拾取绑定
    EquipBind = 2,// 装备绑定
}

public enum EquipmentFamily
{
    WEAPON,
    ARMOR,
    JEWELRY,
    COSMETIC,
    PET,
    POTION,
    CONSUMABLES,
    NORMAL,
    MATERIAL,
    TASK,
    GEM,
    MOUNT,
    MOUNTFOOD,
    RENAME,
    ENTOURAGE,
    SUMMON,
    NAMECARD,
    GUILDCALLED,
    CAMPCALLED,
    /// <summary>
    /// No family: 0, the same value as WEAPON.
    /// </summary>
    NONE = 0,
    /// <summary>
    /// NULL is a third name for 0. When several names share a value, ToString returns one of them
    /// with no guaranteed choice.
    /// </summary>
    NULL = 0,
}

public enum FightOnePointArea
{
    Green = 1,
    Blue = 2,
    Red = 3,
}

public enum FightType
{
    NOTGET,
    GET,
    FIGHTING
}

public enum FlagGrab
{
    Lost, Got
}

public enum FunctionType
{
    Dragon = 0,
}

/// <summary>
/// Implicit values run from QUITWND 1 to WORLDMAP 25. Unity stores enum fields in scenes and
/// prefabs as integers, so inserting a member here shifts what stored values mean.
/// </summary>
public enum GUIType
{
    NONE = 0,
    QUITWND,
    CHARGEVIP,
    COMMONDREWARD,
    RANDCHEST,
    ChapterDungen,
    DUNGEON,
    DUNGEONSTORE,
    DIAMONDBUYGOLD,
    HISTORYITEMS,
    WILDBOSSWIN,
    MOVESAND,
    GUILDSTROE,
    GUILDMAIN,
    HEROKILLER,
    RELICUP,
    ANCIENTRELIC,
    MAINMALL,
    HEROMALL,
    JACKPOTMALL,
    DUNGEONREADY,
    WILDBOSS,
    GUILDKILLBOSSWIN,
    GUILDDUNGEONPLAYER,
    GOLDBOX,
    WORLDMAP,
}

public enum GUIZLayer
{
    NORMALWINDOW = 0,
    MIDDLEWINDOW = 1,
    TOPWINDOW = 2,
    TIP = 3,
}

public enum HistoryState
{
    AddFriends = 0,
    Praise = 1,
    Enemy = 2,
}

/// <summary>
/// Has no members, so the only value obtainable without a cast is default, 0, which has no name.
/// </summary>
public enum ImpactArea
{
}

public enum JacketPotType
{
    RANDCHEST = 0,
}

public enum MallInfo
{
    DIAMOND = 2,
    BINDDIAMOND = 5,
}

public enum MallType
{
    NONE = 0,
    RECOMMEND = 1,
    STRENG = 2,
    GEMS = 3,
    SURFACE = 4,
    COMMON = 5,
    EVERYDAYLIMIT = 6,
    VIP = 7,
    DUNGEONMALL = 8,
    GUILDMALL = 9,
    HEROMALL = 10,
    HORNORMALL = 11,
    JACKPOT = 12,
}

/// <summary>
/// The underlying type is ushort, so every code must lie between 0 and 65535.
/// </summary>
public enum MessageCode : ushort
{
    MallRefreshList = 2007,
    MallManuelRefresh = 2008,
}

public enum MyFriendActionType
{
    AskForHistoryAdd = 0,
}

public enum PreviewConfigType
{
    Task = 0,
}

public enum ResourceType
{
    GUI = 0,
    TEXTURE = 1,
}

public enum RewardSystemType
{
    Sign = 0,
}

public enum SceneType
{
    CITY = 0,
    ARENA = 1,
    BATTLEFIELD = 2,
    COUNTRYWARFIELD = 3,
    DUNGEONS = 4,
    FIELD = 5,
}

/// <summary>
/// Has no members; like ImpactArea, its default 0 has no name.
/// </summary>
public enum SevenLoginReward
{
}

public enum SubGUIType
{
    NONE = 0,
    RECHARGE,
    NORMALMALL,
    GUILDEDAILY,
}

public enum UIInfoMessage
{
    StopSellTimes = 8,
    NeedMoreMoney = 12,
    BagFull = 18,
    SellOut = 124,
    Refresh = 136,
    CannotMore = 166,
}
