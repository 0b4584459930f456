/*
 * Runs the revive countdown after the player dies and then reports the finished game. Start hooks
 * Show onto OnPlayerDied; Show stamps the shared static conTime with Server.time and activates the
 * panel. Update shows the remaining time and, once 15 units of Server.time have passed, clears
 * conTime and calls RequestFinish a single time. RequestFinish adds this game's figures to the
 * player totals and stored records, fills a REQ_FINISH, and builds a RES_FINISH from the same
 * values that it passes straight to OnResFinshSuccess.
 */
using UnityEngine;

public class newContinuePanel : MonoBehaviour {

	public UILabel lblTime;

	public static long conTime = 0;

	// Use this for initialization
	void Start () {
		Global.PlayerInfo.GameInfo.OnPlayerDied += Show;
	}

	void OnDestroy () {
		// Skipped when GameInfo has been set to null.
		if (null != Global.PlayerInfo.GameInfo)
			Global.PlayerInfo.GameInfo.OnPlayerDied -= Show;
	}
	
	// Update is called once per frame
	void Update () {
		// Example: conTime 100 and Server.time 106 show 9 remaining; at 115 the else branch runs,
		// and because conTime is then reset to 0, RequestFinish fires once per Show.
		if (Server.time < conTime + 15) {
			lblTime.text = "复活倒计时" + (15 - (Server.time - conTime)) + "秒";
		} else {
			lblTime.text = string.Empty;
			if (conTime > 0) {
				conTime = 0;
				RequestFinish ();
			}
		}
	}

	public void Show() {
		conTime = Server.time;
		gameObject.SetActiveRecursively (true);
	}

	public void Close() {
		gameObject.SetActiveRecursively (false);
	}

	public void RequestFinish() {
		REQ_FINISH req_finish = new REQ_FINISH ();
		req_finish.accesstoken = Global.AccountInfo.AccessToken;
		req_finish.core = Global.PlayerInfo.GameInfo.TakeCore;
		Global.PlayerInfo.TotalCore += Global.PlayerInfo.GameInfo.TakeCore;
		
		//成就 币数量  改变	
		string str = PlayerPrefs.GetString("ChengJiuInfo");
		// The ChengJiuInfo string is turned into bytes, decoded as proChengJiuInfo, given this
		// game's TakeCore and written back the same way.
		byte[] bytes = ProtoManager.Instance.StringToBytes(str);
		proChengJiuInfo info = ProtoManager.Instance.ToObj<proChengJiuInfo>(bytes);
		info.CurrentTotalCore+=Global.PlayerInfo.GameInfo.TakeCore;
		bytes = ProtoManager.Instance.ToBytes(info);
		str = ProtoManager.Instance.BytesToString(bytes);
		PlayerPrefs.SetString("ChengJiuInfo",str);
		
		req_finish.score = Global.PlayerInfo.GameInfo.CalculateTotalScore();
		req_finish.boss = Global.PlayerInfo.TotalBossKill;
		Global.PlayerInfo.TotalKill += Global.PlayerInfo.GameInfo.ShootingDown;
		if (Global.PlayerInfo.HighBossKill < Global.PlayerInfo.GameInfo.m_TotalBossOnce)
			Global.PlayerInfo.HighBossKill = Global.PlayerInfo.GameInfo.m_TotalBossOnce;
		if (Global.PlayerInfo.HighKill < Global.PlayerInfo.GameInfo.ShootingDown)
			Global.PlayerInfo.HighKill = Global.PlayerInfo.GameInfo.ShootingDown;


		
		// 累积时间
		req_finish.playtime = (int)Global.PlayerInfo.GameInfo.GameTime;
		float val = 0.0f;

		// maxGameTime holds a running sum: the stored float, or 0 when absent, plus this game's
		// GameTime.
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString("maxGameTime")) )
			val = float.Parse (PlayerPrefs.GetString("maxGameTime"));

		val += Global.PlayerInfo.GameInfo.GameTime;

		PlayerPrefs.SetString("maxGameTime",val.ToString());
		
		req_finish.bomb = Global.PlayerInfo.GameInfo.UseBossStunner;
		req_finish.playerbomb = Global.PlayerInfo.GameInfo.UsedPlayerBomb;
		req_finish.booster = Global.PlayerInfo.GameInfo.UseBooster ? 1 : 0;
		req_finish.userid = Global.PlayerInfo.UserID;
		req_finish.starthash = Global.PlayerInfo.GameInfo.StartCode;
		
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (MAIN_PLANE_TYPE type in Global.PlayerInfo.GameInfo.UsedMainShip ) {
			sb.AppendFormat("{0},", type);
		}
		
		// Cuts the trailing comma, so plane types A and B give A,B.
		req_finish.flight = sb.ToString ().Substring (0, sb.Length - 1);

		WaitNetworkMgr.Get.Show ("REQ_FINISH");

		// The response is filled from the request's own values and handled in this same call.
		RES_FINISH res = new RES_FINISH ();
		res.Core = req_finish.core;
		res.CoreKing += req_finish.core;
		res.Crystal = 0;
		res.HashCode = string.Empty;
		res.HighScore = req_finish.score;
		res.HighScoreFlightID = Global.PlayerInfo.CurrentMainShip.Id;
		res.ItemBomb = 0;
		res.ItemBossBomb = 0;
		res.ItemHyperBooster = 0;
		res.MessageCount = 0;
		res.NextStarSecond = 0;
		res.RecentScore = req_finish.score;
		res.RefreshWeekRecord = false;
		res.RewardGift = false;
		res.Star = 0;
		OnResFinshSuccess (res);
	}

	void OnResFinshSuccess ( RES_FINISH res_finish ) {
		
		WaitNetworkMgr.Get.Hide ("REQ_FINISH");
		
		Global.PlayerInfo.Core += res_finish.Core;
		
		
		// HighScoreFlight is updated before HighScore because both tests compare against the old
		// HighScore; swapping them would make the first test false.
		if (Global.PlayerInfo.HighScore < res_finish.HighScore ) {
			Global.PlayerInfo.HighScoreFlight = res_finish.HighScoreFlightID;
		}
		
		if ( Global.PlayerInfo.HighScore < res_finish.HighScore) {
			Global.PlayerInfo.HighScore = res_finish.HighScore;
		}
		
		Global.PlayerInfo.RecentScore = res_finish.RecentScore;
		if (Global.PlayerInfo.GameInfo.HighScore < res_finish.HighScore ) {
			Global.PlayerInfo.GameInfo.HighScore = res_finish.HighScore;
		}
		
		RankScoreMgr.Get.UpdatePlayerInfo ();
		
		HighScoreHandler highScoreHandle = GameObject.Find ("IngameHighScorePanel").GetComponent<HighScoreHandler>();
		
		if ( highScoreHandle != null ) {
			if (highScoreHandle.renewHighScore) highScoreHandle.HighScoreWindowPop();
			else {
				ResultPanelHandler resultPanel = GameObject.Find ( "IngameResultPanel" ).GetComponent<ResultPanelHandler>();
				if ( resultPanel != null ) {
					resultPanel.ResultWindowPop();
				}
			}
		}
	}
}
