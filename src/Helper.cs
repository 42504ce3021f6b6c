namespace ToEEFE
{
	/// <summary>
	/// Values the main window and its dialogs share.
	/// </summary>
	public class Helper
	{
		// The game's own party size, used until TempleFrontend.ini gives another.
		public static int PCCount = 5;
		// Set by MaxPlayers when the user confirms a party size.
		public static bool OK_TO_UPDATE = false;
		// Names of the portrait packs that PortraitChanger offers.
		public static string[] PortraitPacks;
	}
}
