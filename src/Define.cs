/*
 * Game-wide constants live here. Enums type codes such as rewards, purchases and item kinds, and
 * static classes hold const ints or floats for limits, costs, states and tabs. The static-class
 * values are plain ints, so they compare with no casts, while the enums need casts to and from
 * int. Several enums end with a MAX member one past the last real value, which gives a count for
 * loops or arrays. The data structs are value types, so assignment copies all their fields.
 */
using UnityEngine;

public enum ADS_REWARD : int
{
	e_NONE = 0,
	e_GOLD = 1,
	e_CASH = 2,
	e_STAMINA = 3,
	e_ATTENDANCE = 4,
	e_RANDOMBOX = 5,
	e_PIECESBOX = 6,
	e_DROPRATE_2X = 7,
	e_LOBBY = 8,
	e_WARNING = 9,
	e_LOCKED = 10,
	/// <summary>
	/// e_MAX is one past e_LOCKED, so it counts the eleven real members, e_NONE included.
	/// </summary>
	e_MAX = 11,
}

/// <summary>
/// Gold packs take 1 to 6 and cash packs 7 to 12. Subtracting 6 from a cash value gives its
/// position, e.g. e_CASH_3 = 9 gives 3.
/// </summary>
public enum BUY_ITEM : int
{
	e_None = 0,
	e_GOLD_1 = 1,
	e_GOLD_2 = 2,
	e_GOLD_3 = 3,
	e_GOLD_4 = 4,
	e_GOLD_5 = 5,
	e_GOLD_6 = 6,
	e_CASH_1 = 7,
	e_CASH_2 = 8,
	e_CASH_3 = 9,
	e_CASH_4 = 10,
	e_CASH_5 = 11,
	e_CASH_6 = 12,
}

public enum BUY_TYPE : int
{
	e_GOLD = 0,
	e_CASH = 1,
	e_MAX = 2,
}

static class Contents
{
	/// <summary>
	/// Contents.MAX_STAGE (100) is unrelated to World.MAX_STAGE (4), so qualify by class to get the
	/// intended one.
	/// </summary>
	public const int MAX_STAGE = 100;
	public const int MAX_RANK = 50;
	public const int MAX_RANKTAB = 4;
	public const int RECOVER_TIME_GOLD = 180;
	public const int RECOVER_TIME_CASH = 300;
	public const int RECOVER_TIME_ITEMBOX = 300;
	public const int RECOVER_TIME_PIECEBOX = 1800;
	public const int RECOVER_TIME_STAMINA = 3600;
}

public enum ENEMY_CLASS : int
{
	/// <summary>
	/// Values are 1, 3 and 10, not contiguous. A default ENEMY_CLASS holds 0, which matches no
	/// member.
	/// </summary>
	e_NORMAL = 1,
	e_CHEIF = 3,
	e_BOSS = 10,
}

static class EquipItem
{
	public const int MAX_WEAPONS = 3;
	public const int MAX_ITEM = 2;
}

static class GameMode
{
	public const int STORY = 0;
	public const int UNLIMIT = 1;
}

static class GameOverType
{
	public const int None = 0;
	public const int Success = 1;
	public const int Fail = 2;
	public const int Continue = 3;
	public const int ExitGame = 4;
}

static class GameState
{
	public const int LOGO = 0;
	public const int TITLE = 1;
	public const int LOGIN = 2;
	public const int LOBBY = 3;
	public const int WORLDMAP = 4;
	public const int PLAY = 5;
	public const int GAMEOVER = 6;
	public const int LOADING = 7;
}

public enum ITEM_TYPE : int
{
	e_NONE = 0,
	e_AMMO = 1,
	e_ENCHANT = 2,
	e_MAGAZINE = 3,
	e_CONSUME = 4,
	e_STAMINA = 5,
	e_WEAPON = 6,
	e_OPENBOX = 9,
	e_GOLD = 10,
	e_CASH = 11,
	/// <summary>
	/// Values 7 and 8 are unnamed. e_ITEM_TYPE_MAX = 12 is one past e_CASH, so arrays sized by it
	/// keep slots for the gaps.
	/// </summary>
	e_ITEM_TYPE_MAX = 12,
}

public enum LOBBY_STATUS : int
{
	e_TOPMENU = 0,
	e_GARAGE = 1,
	e_UPGRADE = 2,
	e_SUPPLY = 3,
	e_STORE = 4,
	e_BATTLE = 5,
}

static class LobbyState
{
	public const int RANKS = 0;
	public const int STORES = 1;
	public const int CARDS = 2;
	public const int ENCHANTS = 3;
	public const int SETUP = 4;
}

public enum MESSAGE_ID : int
{
	e_None = 0,
	e_SERVER_CONNECT = 1001,
	e_SERVER_DISCONNECT = 1002,
	e_SERVER_NOT_ANSWER = 1003,
	e_SERVER_DATA_UPDATE = 1004,
}

public enum MESSAGE_TYPE : int
{
	e_None = 0,
	e_BuyCash = 1,
	e_BuyGold = 2,
	e_BuyChar = 3,
	e_RepairWeapon = 4,
	e_InGame_BacktoLobby = 5,
}

public enum MessageBoxType : int
{
	e_None = 0,
	e_OK = 1,
	e_YESNO = 2,
	e_Disable = 3,
}

public enum PLAYER_STATUS : int
{
	e_STOP = 0,
	e_MOVE = 1,
	e_FIRE = 2,
	/// <summary>
	/// e_STAUS_MAX = 3 counts the three states before it.
	/// </summary>
	e_STAUS_MAX = 3,
}

static class PartsUpCost
{
	public const int CANNON_COST = 1000;
	public const int TURRET_COST = 600;
	public const int ARMOR_COST = 800;
	public const int ENGINE_COST = 450;
	/// <summary>
	/// Tier rates climb by 0.2 from 1.2 to 2, so tier 5 is exactly double.
	/// </summary>
	public const float TIER1_RATE = 1.2f;
	public const float TIER2_RATE = 1.4f;
	public const float TIER3_RATE = 1.6f;
	public const float TIER4_RATE = 1.8f;
	public const float TIER5_RATE = 2f;
}

static class PartsUpRule
{
	/// <summary>
	/// Cannon and armor factors shrink with tier, from 1.05 down to 1.013, and match each other
	/// value for value. Turret and engine factors grow slightly instead.
	/// </summary>
	public const float CANNON_TIER1 = 1.05f;
	public const float CANNON_TIER2 = 1.03f;
	public const float CANNON_TIER3 = 1.02f;
	public const float CANNON_TIER4 = 1.017f;
	public const float CANNON_TIER5 = 1.013f;
	public const float TURRET_TIER1 = 1.015f;
	public const float TURRET_TIER2 = 1.016f;
	public const float TURRET_TIER3 = 1.017f;
	public const float TURRET_TIER4 = 1.018f;
	public const float TURRET_TIER5 = 1.019f;
	public const float ARMOR_TIER1 = 1.05f;
	public const float ARMOR_TIER2 = 1.03f;
	public const float ARMOR_TIER3 = 1.02f;
	public const float ARMOR_TIER4 = 1.017f;
	public const float ARMOR_TIER5 = 1.013f;
	public const float ENGINE_TIER1 = 1.021f;
	public const float ENGINE_TIER2 = 1.022f;
	public const float ENGINE_TIER3 = 1.023f;
	public const float ENGINE_TIER4 = 1.024f;
	public const float ENGINE_TIER5 = 1.025f;
}

static class PlayerTank
{
	public const int MAX_TANK = 30;
	public const int MAX_LEVEL = 30;
	public const int MAX_PARTS = 8;
	public const int MAX_INVENTORY_WEAPONS = 100;
	public const int MAX_INVENTORY_ITEMS = 100;
	public const int MAX_WEAPON_SLOT = 3;
	public const int MAX_ITEM_SLOT = 3;
}

static class Protocol
{
	public const string VERSION = "1.0.0";
	public const string URL = "https://game-server.example/tof/";
	/// <summary>
	/// Codes 1001 to 1004 overlap the MESSAGE_ID server values numerically, but as plain ints they
	/// need a cast to compare with that enum.
	/// </summary>
	public const int RECV_RANK_ACK = 1001;
	public const int RECV_REGISTRATION_ACK = 1002;
	public const int RECV_REGISTRATION_NAK = 1003;
	public const int RECV_RANK_UPDATE_ACK = 1004;
}

public struct RankListInfo
{
	public string strName;
	public int nRank;
	public int nTank;
	public int nTier;
	public int nScore;
	public int nWave;
	public int nKill;
	public int nTime;
}

public struct Resolution
{
	public int nWidth;
	public int nHeight;
	public bool bChangeResolution;
}

static class Save
{
	public const string FILE = "tof.bin";
}

static class Security
{
	public const int MAX_GOLD = 1000000;
	/// <summary>
	/// MAX_CASH and MAX_FREECASH hold the same value but are separate constants, so changing one
	/// leaves the other.
	/// </summary>
	public const int MAX_CASH = 120000;
	public const int MAX_FREECASH = 120000;
	public const int MAX_PURCHASE = 75000;
	public const int MAX_BUYGOLD = 300000;
	public const float CHEAT_CHECK_TIME = 2f;
}

static class ShopBuyMoney
{
	/// <summary>
	/// ITEM_01 to ITEM_08 are zero-based indices 0 to 7, and ITEM_MAX = 8 is their count.
	/// </summary>
	public const int ITEM_01 = 0;
	public const int ITEM_02 = 1;
	public const int ITEM_03 = 2;
	public const int ITEM_04 = 3;
	public const int ITEM_05 = 4;
	public const int ITEM_06 = 5;
	public const int ITEM_07 = 6;
	public const int ITEM_08 = 7;
	public const int ITEM_MAX = 8;
	/// <summary>
	/// There are six gold amounts and six cash amounts, the same counts as the gold and cash
	/// entries of BUY_ITEM.
	/// </summary>
	public const int CHARGE_GOLD_01 = 10000;
	public const int CHARGE_GOLD_02 = 50000;
	public const int CHARGE_GOLD_03 = 100000;
	public const int CHARGE_GOLD_04 = 200000;
	public const int CHARGE_GOLD_05 = 250000;
	public const int CHARGE_GOLD_06 = 500000;
	public const int CHARGE_CASH_01 = 100;
	public const int CHARGE_CASH_02 = 500;
	public const int CHARGE_CASH_03 = 1000;
	public const int CHARGE_CASH_04 = 2000;
	public const int CHARGE_CASH_05 = 5000;
	public const int CHARGE_CASH_06 = 10000;
}

static class StoreState
{
	public const int WEAPONS = 0;
	public const int ITEMS = 1;
	public const int GOLD = 2;
	public const int CASH = 3;
}

public struct TankStats
{
	public int nID;
	public string strName;
	public string strPicture;
	public string strModel;
	public int nType;
	public int nBill;
	public int nPiece;
	public int nGold;
	public int nCash;
	public string strComment;
	/// <summary>
	/// Comment text is held twice, plain and _kr. All strings are null in a default TankStats.
	/// </summary>
	public string strComment_kr;
	public int nLevel;
	public int nHP;
	public int nAttack;
	public float fAccuracy;
	public float fFireSpeed;
	public float fMoveSpeed;
}

public struct TextLayers
{
	public int nID;
	public string strComment;
	public string strComment_kr;
}

static class World
{
	public const int MAX_THEME = 9;
	public const int MAX_STAGE = 4;
	public const int MAX_ROUND = 5;
	public const int MAX_LEVEL = 5;
	public const int MAX_CLEAR_POINT = 3;
	/// <summary>
	/// MAX_ALLSTAGE equals MAX_THEME × MAX_STAGE × MAX_ROUND: 9 × 4 × 5 = 180.
	/// </summary>
	public const int MAX_ALLSTAGE = 180;
}
