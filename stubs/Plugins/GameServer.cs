// Plain stand-in for the game server (not rebuilt): it holds what its login answer says, empty by default and set by the host.
public static class GameServer
{
	// The newest client version; an older client is asked to update.
	public static string ClientVersion = string.Empty;
	// A server-version message, and a maintenance message that closes the login.
	public static string ServerVersionMessage = string.Empty;
	public static string MaintenanceMessage = string.Empty;

	// The notices as the answer carries them: JSON arrays of {ID, Show, StartTime, EndTime, Message}.
	public static string NormalNotice = "[]";
	public static string EventNotice = "[]";
	public static string LineNotice = "[]";
}
