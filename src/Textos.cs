/// <summary>
/// The English texts of the menus.
/// </summary>
public class Textos {
	public static string PLAY="PLAY";
	public static string BACK="BACK";
	public static string OK="OK";
	public static string CANCEL="CANCEL";
	public static string RANK="RANKING";
	public static string LOADING="Loading...";
	public static string QUICKPLAY="QUICK PLAY";
	public static string WORLD_MAP="WORLD MAP";
	public static string UPGRADE="UPGRADES";
	public static string GET_UPGRADES="GET UPGRADES";
	public static string MAX_SCORE="MAX SCORE";
	public static string CONNECT_AND_EARN="CONNECT AND EARN";
	public static string NOT_ENOUGHT_COINS="NOT ENOUGH COINS";
	/// <summary>
	/// The trailing space of YOU_NEED and the leading space of MORE_COINS keep these words apart
	/// from any text joined to them.
	/// </summary>
	public static string YOU_NEED="You need ";
	public static string MORE_COINS=" more coins";
	public static string CONECTING_APPSTORE="Connecting to the store...";
}
