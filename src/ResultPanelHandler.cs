/*
 * Fills and shows the end-of-game result panel. SetLabelData scales the current score by the title
 * bonus, writes it back, and records and uploads any new maximum. ResultWindowPop may hand control
 * to the rank-change window first. Text submitted in the name field goes into the local ranking,
 * and also the region and world rankings when the score was a new maximum. The buttons return to
 * the lobby's ranking or hangar panel, or start a new game for one ticket.
 */
using System;
using UnityEngine;

public class ResultPanelHandler : MonoBehaviour
{
	public UILabel HighScoreLabel;
	public UILabel GetCoreLabel;
	public UILabel ResultScore;
	public UILabel ChenghaoJiacheng;
	public UILabel ZhanshiLiuming;
	public UIButton GoRankButton;
	public UIButton GoStartButton;
	public GameObject messageBox;
	
	string defaltZifu;
	string liumingZifu;
	bool isHigh=false;
	private void Start ()
	{
		SetLabelData ();
		this.gameObject.SetActiveRecursively (false);
		this.gameObject.active = true;
	}

	private void Awake ()
	{
		// Awake runs before Start, so the field's prefab text is captured before anything edits
		// it.
		defaltZifu = ZhanshiLiuming.text;
	}

	void OnSubmit (string inputString)
	{
		// Submitting the untouched default text stores nothing.
		if (defaltZifu == inputString) {
			liumingZifu = null;
		} else {
			liumingZifu = inputString;
			
			saveLocalRank ();
			 
			
		}
	}
	private void Update ()
	{
	}

	public void ResultButtonEnable (bool isEnable)
	{
		GoRankButton.isEnabled = isEnable;
	}

	public void ResultWindowPop ()
	{
		SetLabelData ();

		this.gameObject.SetActiveRecursively (true);

		// a friend passed this week: the buttons wait for the rank-change window, whose OK gives them back
		RankChangeHandler rankChange = FindObjectOfType (typeof(RankChangeHandler)) as RankChangeHandler;
		if (rankChange != null && rankChange.IsRankChange ()) {
			ResultButtonEnable (false);
			rankChange.RankChangeWindowPop ();
		}
	}
	void SetUITextMsg (eUIText msg, UILabel label)
	{
		QDataUIText uitext = QGameDataMgr.Get.FindUIText (msg);

		if (uitext == null) {
			label.text = string.Format ("");
		} else {
			label.text = string.Format (uitext.Context);
		}
	}
	
	void SetLabelData ()
	{

		QDataGaodaLevel levelCost =Global.PlayerInfo.levelChengHao;
		
		// Addition is a percentage. For example, 20 gives a factor of 1.2, so a score of 1000
		// becomes 1200.
		float chenghaojiacheng = (float)(levelCost.Addition+100)/100;
		
		int finalScore = (int)(chenghaojiacheng * Global.PlayerInfo.GameInfo.CurrentScore);
		// Only a strictly higher score counts. isHigh tells saveLocalRank to also post the score
		// to the region and world lists.
		if(finalScore>Global.PlayerInfo.MaxHighScore)
		{
			isHigh=true;
			Global.PlayerInfo.MaxHighScore=finalScore;
			Server.Get.UpJifen(Convert.ToInt32(Global.PlayerInfo.UserID),
							   Global.PlayerInfo.MaxHighScore,
							   Global.PlayerInfo.TokenLocal);
		}
		else
		{
			isHigh=false;
		}
		// The scaled score replaces the current score, and the labels and saveLocalRank then read
		// it from there.
		Global.PlayerInfo.GameInfo.CurrentScore=finalScore;
		ResultScore.text = string.Format ("{0}",  Global.PlayerInfo.GameInfo.CurrentScore);
		ChenghaoJiacheng.text = levelCost.name+ "+" + levelCost.Addition+"%";
		
		
		GetCoreLabel.text = string.Format ("{0}", Global.PlayerInfo.GameInfo.TakeCore );
	}
	
	void saveLocalRank()
	{
		if(liumingZifu==null)
		{
			return;	
		}
		RankDataManager.Get.addLocalRank(liumingZifu ,Global.PlayerInfo.GameInfo.CurrentScore);
		
		if(isHigh==true)
		{
			// Clearing the flag stops a later submit from posting the same score to the region and
			// world lists again.
			isHigh=false;
			RankDataManager.Get.addRegion(Global.PlayerInfo.UserName,Global.PlayerInfo.GameInfo.CurrentScore);
			RankDataManager.Get.addWorld(Global.PlayerInfo.UserName,Global.PlayerInfo.GameInfo.CurrentScore);
		}
	}
	

	private void OnRank ()
	{
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Ranking;
		
		
		GameObject loading = GameObject.Find ("UILoadingView");
		UILoadingView cv = loading != null ? loading.GetComponent<UILoadingView> () : null;
		// With a loading view, the scene loads through it and group info is requested when group
		// data exists. Without one, the lobby loads directly.
		if(cv!=null)
		{
			cv.LoadingPop("RenewalLobbyScene");
			if(Global.GroupInfo.groupData != null)
			{
				REQ_GROUP_INFO req = new REQ_GROUP_INFO();
				req.accesstoken = Global.AccountInfo.AccessToken;
				req.userid = Global.PlayerInfo.UserID;
				QUseNetworkHelper.Get.SendGroupInfo(req);
				}
			}
		else
		{
			Application.LoadLevel("RenewalLobbyScene");
		}
	}
	private void OnReady ()
	{
		Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;
		GameObject loading = GameObject.Find ("UILoadingView");
		UILoadingView cv = loading != null ? loading.GetComponent<UILoadingView> () : null;
		if(cv!=null)
		{
			cv.LoadingPop("RenewalLobbyScene");
			if(Global.GroupInfo.groupData != null)
			{
				REQ_GROUP_INFO req = new REQ_GROUP_INFO();
				req.accesstoken = Global.AccountInfo.AccessToken;
				req.userid = Global.PlayerInfo.UserID;
				QUseNetworkHelper.Get.SendGroupInfo(req);
				}
		}
		else
		{
			Application.LoadLevel("RenewalLobbyScene");
		}
	}

	private void OnReStart ()
	{
		// Starting a game costs one ticket. With no tickets the message box shows and no request
		// is sent.
		if(Global.PlayerInfo.GameTicket.Quantity>0)
		{
			Global.PlayerInfo.GameTicket.Quantity--;
		}
		else
		{
			messageBox.GetComponent<CommonMessageBox>().SendMsg("体力不足,请补充体力",
				CommonMessageBox.MessageType.Message_NON,null);			
			return;
		}
		REQ_START req = new REQ_START();
		req.accesstoken = Global.AccountInfo.AccessToken;
		req.userid = Global.PlayerInfo.UserID;
		req.main = Global.PlayerInfo.CurrentMainShip.Idx;
		// The sub ship defaults to 0 and is only sent when one is set and unlocked.
		req.sub = 0;
		
		if (Global.PlayerInfo.CurrentSub != null && !Global.PlayerInfo.CurrentSub.IsLocked)
		{
			req.sub = Global.PlayerInfo.CurrentSub.Idx;
		}
		
		QUseNetworkHelper.Get.SendStart(req);
		
	}


}
