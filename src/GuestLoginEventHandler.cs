/*
 * Limits guest play to five starts per calendar day, keeping the count and last date as JSON under
 * GuestGameData; a click either shows the limit message or bumps the count, clears game and token
 * state and loads MainGameScene.
 */
using UnityEngine;
using LitJson;

public class GuestLoginEventHandler : MonoBehaviour {

	public CommonMessageBox sysMsg;
	
	void OnEnable () {
	}
	
	void OnClick () {
		GuestGameData data;
		string dataStr = DataSerializeMgr.GetString ("GuestGameData", string.Empty);
		
		if (string.IsNullOrEmpty (dataStr)) {
			data = new GuestGameData ();
			data.lastPlayed = System.DateTime.Now;
		} else {
			data = JsonMapper.ToObject<GuestGameData> (dataStr);
		}
		
		// A stored date other than today resets the count.
		if ( data.lastPlayed.Date != System.DateTime.Today.Date ) {
			data.countPlayed = 0;
			data.lastPlayed = System.DateTime.Now;
		}
		
		if ( data.countPlayed >= 5 && sysMsg) {
			sysMsg.SendMsg ("게스트 로그인은 하루 5회만 가능합니다.", CommonMessageBox.MessageType.Message_OK );
			return ;
		}
		
		data.countPlayed ++;
		DataSerializeMgr.SetString ("GuestGameData", JsonMapper.ToJson (data) );
		Global.PlayerInfo.GameInfo = null;	// the game scene makes a new guest game
		Global.AccountInfo.AccessToken = null;	// a login the server's answer stopped leaves no player behind it
		Application.LoadLevel ("MainGameScene");
	}
}
