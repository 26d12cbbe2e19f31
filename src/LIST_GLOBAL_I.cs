// Names of indexes of XML_DB.g_lis_GV_I (see Resources/DB_GV_I.xml).
public class LIST_GLOBAL_I
{
	/// <summary>
	/// These indexes are not contiguous. Each value must match its entry in the table; their order
	/// here does not matter.
	/// </summary>
	public const int MONEY						= 0;	// coins
	/// <summary>
	/// GAME_WEAPON_POTION_0..5 are indexes 1..6, so the index is the suffix plus 1.
	/// </summary>
	public const int GAME_WEAPON_POTION_0		= 1;	// item stocks: gun
	public const int GAME_WEAPON_POTION_1		= 2;	// speed
	public const int GAME_WEAPON_POTION_2		= 3;	// ground missile
	public const int GAME_WEAPON_POTION_3		= 4;	// mine
	public const int GAME_WEAPON_POTION_4		= 5;	// air missile
	public const int GAME_WEAPON_POTION_5		= 6;	// Zeus missile
	public const int TOTAL_RIGHT				= 16;	// races won
	public const int TOTAL_WRONG				= 17;	// races lost
	public const int GAME_DAILY_SCORE_TOTAL		= 18;	// total score
	public const int GIFT_FLAG					= 20;	// initial gift given
	public const int DIA						= 22;	// cores
	public const int CHECK_SERVER_UDID			= 25;	// user id from the server (0: none yet)
	public const int CAR_COLOR					= 26;	// default body colour
	public const int CAR_SEL					= 33;	// selected car
	public const int GAME_DAILY_SCORE_0			= 41;	// daily scores by kind
	public const int GAME_DAILY_SCORE_1			= 42;
	/// <summary>
	/// The index jumps from 42 to 45, and the entries in between have no name here.
	/// </summary>
	public const int GAME_DAILY_SCORE_2			= 45;
	public const int GAME_DAILY_SCORE_3			= 46;
	public const int GAME_DAILY_SCORE_Monster	= 48;	// score for the leader board
}
