// Plain stand-in for the Kakao sign-in service (not rebuilt): it answers with the user, tokens and friends the host gives it.
using System.Collections.Generic;

public static class KakaoSignIn
{
	public const string SUCCESS = "SUCCESS";
	public const string FAIL = "FAIL";

	// Given by the host: "user_id|nickname|profile_image_url", "accessToken|refreshToken",
	// and each friend as "user_id|nickname|profile_image_url|message_blocked".
	public static string User;
	public static string Tokens;
	public static string Email = string.Empty;
	public static readonly List<string> Friends = new List<string>();
	public static readonly List<string> AppFriends = new List<string>();

	// What the game sent, as "friend_id|message".
	public static readonly List<string> SentMessages = new List<string>();

	public static bool LoggedIn { get; private set; }

	public static void Reset()
	{
		User = null;
		Tokens = null;
		Email = string.Empty;
		Friends.Clear();
		AppFriends.Clear();
		SentMessages.Clear();
		LoggedIn = false;
	}

	public static string Init()
	{
		return SUCCESS;
	}

	// Signs in the account the host gave; without one the sign-in fails.
	public static string Login()
	{
		LoggedIn = !string.IsNullOrEmpty(User) && !string.IsNullOrEmpty(Tokens);
		return Result(LoggedIn);
	}

	public static string Logout()
	{
		LoggedIn = false;
		return SUCCESS;
	}

	// Unlinks the app from the account.
	public static string Unregister()
	{
		LoggedIn = false;
		User = null;
		Tokens = null;
		return SUCCESS;
	}

	public static string SendMessage(string friendId, string message)
	{
		if (LoggedIn)
			SentMessages.Add(friendId + "|" + message);
		return Result(LoggedIn);
	}

	public static string Result(bool ok)
	{
		return ok ? SUCCESS : FAIL;
	}
}
