// The start: plays the Unity player's part. It builds the LoginScene objects that the login scripts look up,
// runs frames, taps the login button as a player would, follows the scene load and prints what the game computed.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		UnityHost.LogToConsole = false;
		string userId = args.Length > 0 ? args[0] : "10001";
		UnityHost.OnSceneLoad = delegate(string scene) { Console.WriteLine("scene loaded: " + scene); };

		Application.LoadLevel("LoginScene");
		new GameObject("QKakaoDummyMgr").AddComponent<QKakaoDummyMgr>();
		GameObject cam = new GameObject("Camera");
		cam.AddComponent<UICamera>();
		GameObject input = new GameObject("Input");
		UILabel idLabel = new GameObject("UILabel").AddComponent<UILabel>();
		idLabel.transform.parent = input.transform;
		GameObject button = new GameObject("LoginButton");
		button.transform.parent = cam.transform;
		button.AddComponent<UIButton>();
		LoginSendEventHandler login = button.AddComponent<LoginSendEventHandler>();
		login.InputObj = input;
		login.infoMsg = new GameObject("InfoMsg").AddComponent<UILabel>();
		UnityHost.Frame();

		idLabel.text = userId;
		UICamera.Click(button);
		UnityHost.Advance(1f);

		PlayerInfo player = Global.PlayerInfo;
		Console.WriteLine("scene:    " + Application.loadedLevelName);
		Console.WriteLine("user:     " + player.UserID);
		Console.WriteLine("token:    " + player.KakaoToken);
		Console.WriteLine("core:     " + player.Core);
		Console.WriteLine("crystal:  " + player.Crystal);
		Console.WriteLine("tickets:  " + player.GameTicket.Quantity);
		Console.WriteLine("ship:     " + player.CurrentMainShip.Id + " (" + player.CurrentMainShip.Detail.PlaneType + ")");
		foreach (Exception e in UnityHost.Exceptions) Console.WriteLine("error: " + e.Message);
		PlayerPrefs.Save();
		return UnityHost.Exceptions.Count == 0 && !string.IsNullOrEmpty(player.KakaoToken) && Application.loadedLevelName == "RenewalLobbyScene" ? 0 : 1;
	}
}
