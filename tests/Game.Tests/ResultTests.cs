/*
 * Drives the in-game HUD, the pause dialog, the death countdown and the result flow through
 * simulated frames and clicks. Each test checks what the panels show and what ends up in
 * Global.PlayerInfo, PlayerPrefs and the rank data. Every test starts from StartGame, which logs a
 * player in and installs a fresh GameInfo. The panel builders then create named objects and wire
 * their labels into the handler fields, and UnityHost.Frame or Advance lets the handlers update
 * before each assert. The result tests end a run by clicking the button from FinishButton, which
 * opens the high-score, result and rank-change panels in turn.
 */
using UnityEngine;
using Xunit;

public class ResultTests : TestBase
{
	/// <summary>
	/// Sets a non-empty access token, so the player is not a guest, and user id 1001, which later
	/// shows up as role_id in the world ranks. It then runs OnInit on an empty RES_INIT and
	/// replaces GameInfo with a fresh one. Callers keep the returned instance so they can later
	/// check whether a restart swapped it.
	/// </summary>
	static GameInfo StartGame()
	{
		Global.AccountInfo.AccessToken = "token";
		Global.PlayerInfo.UserID = "1001";
		Global.PlayerInfo.UserName = "me";
		Global.PlayerInfo.OnInit(new RES_INIT());
		Global.PlayerInfo.GameInfo = GameInfoFactory.Create();
		return Global.PlayerInfo.GameInfo;
	}

	/// <summary>
	/// Builds the panel inactive so that every label and the rank button are assigned before
	/// SetActive(true) lets the handler's Awake run. Unity defers Awake for components added to an
	/// inactive object, so the handler never starts with empty fields.
	/// </summary>
	static ResultPanelHandler ResultPanel()
	{
		GameObject go = Make("IngameResultPanel");
		go.SetActive(false);
		ResultPanelHandler r = go.AddComponent<ResultPanelHandler>();
		r.HighScoreLabel = Label<UILabel>("High", go); r.GetCoreLabel = Label<UILabel>("Core", go);
		r.ResultScore = Label<UILabel>("Score", go); r.ChenghaoJiacheng = Label<UILabel>("Title", go);
		r.ZhanshiLiuming = Label<UILabel>("Name", go); r.ZhanshiLiuming.text = "name?";
		r.GoRankButton = Make("Rank", go, typeof(BoxCollider), typeof(UIButton)).GetComponent<UIButton>();
		go.SetActive(true);
		return r;
	}

	/// <summary>
	/// The OK button is routed to OnOK, and the tests find it again by its child name "OK".
	/// </summary>
	static HighScoreHandler HighScorePanel()
	{
		GameObject go = Make("IngameHighScorePanel");
		HighScoreHandler h = go.AddComponent<HighScoreHandler>();
		h.HighScoreTitleMsg = Label<UILabel>("Title", go); h.HighScoreLabel = Label<UILabel>("Label", go);
		h.HighScore = Label<UILabel>("Score", go); h.GetStarLabel = Label<UILabel>("Star", go);
		Button("OK", go, go, "OnOK");
		return h;
	}

	// the continue panel's give-up button, after a run of the given score
	static GameObject FinishButton(GameInfo game, long score)
	{
		GameObject panel = Make("ContinuePanel");
		panel.AddComponent<newContinuePanel>().lblTime = Label<UILabel>("Time", panel);
		GameObject finish = Button("Finish", panel, panel, "RequestFinish");
		// This first frame lets the continue panel start before the run's final score and used
		// ship are set; the second frame lets it see them.
		UnityHost.Frame();
		game.CurrentScore = score;
		game.UsedMainShip.Add(game.CurrentMainShip.Detail.PlaneType);
		UnityHost.Frame();
		return finish;
	}

	[Fact]
	public void J37_HudFollowsGameInfo()
	{
		GameInfo game = StartGame();
		// Each HUD view reads one source: GameInfo, the Player-tagged object's DamageInfo, or
		// Global.FlyDistance.
		GameObject hud = Make("HUD");
		UILabel score = Make("Score", hud, typeof(UILabel), typeof(UIScoreView)).GetComponent<UILabel>();
		UILabel core = Label<UILabel>("CoreLabel", Make("Core", hud, typeof(UICoreView)));
		GameObject combo = Make("Combo", hud, typeof(UIPanel), typeof(ComboUI));
		UILabel comboNum = Label<UILabel>("ComboNumber", combo);
		GameObject hp = Make("HP", hud);
		// Six life sprites, one for each point of the maxHp of 6. HPBar is added only after them,
		// so the sprites already exist when it starts.
		for (int i = 1; i <= 6; i++) Label<UISprite>("Life" + i, hp);
		hp.AddComponent<HPBar>();
		UISlider gauge = Make("Gauge", hud, typeof(UISlider), typeof(GaugeBar)).GetComponent<UISlider>();
		tk2dTextMesh dist = Make("Distance", hud, typeof(tk2dTextMesh), typeof(FlightDistance)).GetComponent<tk2dTextMesh>();
		GameObject player = Make("Player");
		player.tag = "Player";
		DamageInfo dmg = player.AddComponent<DamageInfo>();
		dmg.maxHp = 6;
		GameObject banner = Make("BossAppear", hud);
		UILabel stage = Label<UILabel>("StageLabel", banner), bossName = Label<UILabel>("BossLabel", banner);
		banner.AddComponent<BossAppearUI>();
		// Two frames let every view start before any value changes, so the next frame shows the
		// change.
		UnityHost.Frames(2);

		game.CurrentScore = 1234; game.TakeCore = 7; game.ShootingDown = 1;
		dmg.CurrentHp = 4; Global.FlyDistance = 56.7f;
		UnityHost.Frame();
		// With one kill the combo panel stays hidden. With 4 of 6 hp, Life4 stays lit, Life5 goes
		// dark and the gauge reads 4/6 ≈ 0.667. A distance of 56.7 shows as "56", cut rather than
		// rounded.
		Assert.Equal("1234", score.text);
		Assert.Equal("7", core.text);
		Assert.False(combo.GetComponent<UIPanel>().enabled);
		Assert.True(hp.transform.FindChild("Life4").GetComponent<UISprite>().enabled);
		Assert.False(hp.transform.FindChild("Life5").GetComponent<UISprite>().enabled);
		Assert.Equal(4f / 6f, gauge.sliderValue, 3);
		Assert.Equal("56", dist.text);

		// A second kill is the first to show the combo panel, with the kill count as its number.
		game.ShootingDown = 2;
		UnityHost.Frame();
		Assert.True(combo.GetComponent<UIPanel>().enabled);
		Assert.Equal("2", comboNum.text);

		// Spawning a boss with a stage, name and level drives the banner. After 1.1 s it shows the
		// stage and "Kraken Lv.12", and it has slid to x = 500.
		BossAttackBehavior boss = Make("Boss", null, typeof(BossAttackBehavior)).GetComponent<BossAttackBehavior>();
		boss.stage = "Stage 3"; boss.bossName = "Kraken"; boss.bossLevel = 12;
		UnityHost.Advance(1.1f);
		Assert.Equal("Stage 3", stage.text);
		Assert.Equal("Kraken Lv.12", bossName.text);
		Assert.Equal(500, banner.transform.localPosition.x, 3);	// slid in
		NoExceptions();
	}

	[Fact]
	public void J38_PauseStopsTimeAndResumeOrLeaves()
	{
		GameInfo game = StartGame();
		// paused holds the last value raised through OnPause.
		bool paused = false;
		game.OnPause += p => paused = p;
		GameObject dialog = Make("PauseDialog", null, typeof(PauseDialog));
		GameObject resume = Button("Continue", dialog, dialog, "OnContinueClick");
		GameObject rank = Button("Rank", dialog, dialog, "OnRankClick");
		UnityHost.Frame();
		// After its first frame the dialog is inactive and time runs at normal speed.
		Assert.False(dialog.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		NGUITools.SetActive(dialog, true);	// the pause button shows the dialog
		// Activating the dialog alone is enough to stop time and raise OnPause(true).
		Assert.Equal(0f, Time.timeScale);
		Assert.True(paused && PauseDialog.isGloActive);
		// Continue sets timeScale back to 1, raises OnPause(false), clears isGloActive and hides
		// the dialog.
		UICamera.Click(resume);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(paused || PauseDialog.isGloActive || dialog.activeSelf);

		NGUITools.SetActive(dialog, true);
		// Rank leaves for the lobby's ranking panel, and two frames let the scene load. timeScale
		// must be 1 again afterwards because Time.timeScale is global and would otherwise carry
		// over into the lobby.
		UICamera.Click(rank);
		UnityHost.Frames(2);
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_Ranking, Global.LobbyPanelType);
		Assert.Equal(1f, Time.timeScale);
		NoExceptions();
	}

	[Fact]
	public void J39_DeathCountdownFinishesIntoResult()
	{
		GameInfo game = StartGame();
		// The high score is set far above this run's 5000. TotalCore starts at 5, so the later 35
		// shows that the run's 30 cores were added rather than assigned.
		Global.PlayerInfo.HighScore = 999999;
		Global.PlayerInfo.TotalCore = 5;
		ResultPanelHandler result = ResultPanel();
		HighScorePanel();
		Make("GameController", null, typeof(GameController));
		GameObject panel = Make("ContinuePanel");
		newContinuePanel cont = panel.AddComponent<newContinuePanel>();
		cont.lblTime = Label<UILabel>("Time", panel);
		GameObject player = Make("Player");
		player.tag = "Player";
		// With maxHp 1, a single bullet of damage 1 is lethal.
		player.AddComponent<DamageInfo>().maxHp = 1;
		player.AddComponent<PlayerBehavior>().planeType = game.CurrentMainShip.Detail.PlaneType;
		DamageInfo bullet = Make("Bullet", null, typeof(DamageInfo)).GetComponent<DamageInfo>();
		bullet.damage = 1;
		UnityHost.Frames(2);
		game.TakeCore = 30; game.CurrentScore = 5000; game.ShootingDown = 12; game.GameTime = 100f;

		player.GetComponent<DamageInfo>().OnDamage(bullet);
		UnityHost.Frame();
		// A destroyed Unity object compares as false, so this asserts that the hit destroyed the
		// player. The continue panel opens with its time label ending in 14 or 15 seconds,
		// depending on elapsed time, and the result score stays hidden.
		Assert.False(player);
		Assert.True(panel.activeSelf);
		Assert.Matches("1[45]秒$", cont.lblTime.text);
		Assert.False(result.ResultScore.gameObject.activeSelf);

		newContinuePanel.conTime -= 15;	// the 15 seconds run out
		UnityHost.Frame();
		// Once the countdown ends the run is settled. TotalCore becomes 5 + 30 = 35 and TotalKill
		// gets the 12 kills. The ChengJiuInfo pref, stored as a string and read back to bytes and
		// then an object through ProtoManager, records the 30 cores. maxGameTime stores 100, and
		// the result panel appears showing 30 cores.
		Assert.Equal(35, Global.PlayerInfo.TotalCore);
		Assert.Equal(12, Global.PlayerInfo.TotalKill);
		Assert.Equal(30, ProtoManager.Instance.ToObj<proChengJiuInfo>(ProtoManager.Instance.StringToBytes(PlayerPrefs.GetString("ChengJiuInfo"))).CurrentTotalCore);
		Assert.Equal("100", PlayerPrefs.GetString("maxGameTime"));
		Assert.True(result.ResultScore.gameObject.activeSelf);
		Assert.Equal("30", result.GetCoreLabel.text);
		NoExceptions();
	}

	[Fact]
	public void UnpaidContinueStaysOpenAndGuestGameOverGoesToLoading()
	{
		// The continue button opens the pay dialog, which starts fully inactive.
		StartGame();
		GameObject panel = Make("ContinuePanel");
		GameObject dialog = Make("ContinueDialog", null, typeof(ContinueGameDialog));
		GameObject pay = Button("Pay", dialog, dialog, "OnContinueClick");
		dialog.SetActiveRecursively(false);
		GameObject button = Make("Continue", panel, typeof(BoxCollider), typeof(ShowContinueDialog));
		button.GetComponent<ShowContinueDialog>().targetDialog = dialog.GetComponent<ContinueGameDialog>();
		UnityHost.Frame();

		UICamera.Click(button);
		// Opening the dialog hides the continue panel. After Pay and a frame, the dialog and its
		// Pay button are still shown.
		Assert.False(panel.activeSelf);
		UICamera.Click(pay);
		UnityHost.Frame();
		Assert.True(dialog.activeSelf && pay.activeSelf);

		GameObject gameOver = Make("GameOver", null, typeof(GameOverDialog));
		gameOver.GetComponent<GameOverDialog>().targetPanel = Make("GameOverPanel", gameOver, typeof(UIPanel)).GetComponent<UIPanel>();
		GameObject giveUp = Button("GiveUp", null, gameOver, "OnShowDialog");
		UnityHost.Frame();
		// An empty access token makes the player a guest, and giving up then loads LoadingScene
		// right away, with no frame needed.
		Global.AccountInfo.AccessToken = "";
		UICamera.Click(giveUp);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void J40_ResultAppliesTitleBonusRanksNameAndRestarts()
	{
		GameInfo game = StartGame();
		// logged in with the friend table's friends, Bob ahead this week
		Make("Kakao", null, typeof(QKakaoDummyMgr)).GetComponent<QKakaoDummyMgr>().SendFriendInfo();
		// Friend 10002's recent score of 5000 sits below this run's 10000. Exp 350 is expected to
		// give the "Pilot" title with its +2% bonus.
		QUseNetworkHelper.Get.SendInit(new REQ_INIT());
		Global.PlayerInfo.GetScoreData("10002").RecentScore = 5000;
		Global.PlayerInfo.exp = 350;
		ResultPanelHandler result = ResultPanel();
		GameObject rp = result.gameObject;
		// The shared message box is where Restart later reports that no tickets are left.
		result.messageBox = MessageBox(null).gameObject;
		UIInput input = Make("NameInput", rp, typeof(UIInput)).GetComponent<UIInput>();
		input.eventReceiver = rp;
		GameObject restart = Button("Restart", rp, rp, "OnReStart");
		HighScoreHandler high = HighScorePanel();
		GameObject ok = high.transform.FindChild("OK").gameObject;
		GameObject rc = Make("IngameRankChangePanel");
		RankChangeHandler change = rc.AddComponent<RankChangeHandler>();
		change.MyRankWindow = Make("Mine", rc); change.FriendRankWindow = Make("Friend", rc);
		change.RankChangeLabel = Label<UILabel>("Title", rc);
		change.MyNameLabel = Label<UILabel>("Name", change.MyRankWindow); change.FriendNameLabel = Label<UILabel>("Name", change.FriendRankWindow);
		change.MyScoreLabel = Label<UILabel>("Score", change.MyRankWindow); change.FriendScoreLabel = Label<UILabel>("Score", change.FriendRankWindow);
		change.MyRankLabel = Label<UILabel>("Rank", change.MyRankWindow); change.FriendRankLabel = Label<UILabel>("Rank", change.FriendRankWindow);
		change.MyPicture = Label<UITexture>("Picture", change.MyRankWindow); change.FriendPicture = Label<UITexture>("Picture", change.FriendRankWindow);
		GameObject changeOk = Button("OK", rc, rc, "OnOK");
		// The run ends with a raw score of 10000.
		GameObject finish = FinishButton(game, 10000);

		// Finishing opens the high-score panel first, with the raw 10000, and Restart stays hidden
		// until that panel's OK is clicked.
		UICamera.Click(finish);
		Assert.True(ok.activeSelf);
		Assert.Equal("10000", high.HighScore.text);
		Assert.False(restart.activeSelf);
		UICamera.Click(ok);
		Assert.True(restart.activeSelf);
		// After OK the result shows 10000 × 1.02 = 10200 with the title text. The bonused score
		// also tops the world ranks under role id 1001, the user id from StartGame.
		Assert.Equal("10200", result.ResultScore.text);
		Assert.Equal("Pilot+2%", result.ChenghaoJiacheng.text);
		Assert.Equal(10200, RankDataManager.Get.worldRanks[0].jifen);
		Assert.Equal(1001, RankDataManager.Get.worldRanks[0].role_id);
		// Bob passed: the rank-change window holds the buttons until its OK
		Assert.True(changeOk.activeSelf);
		// The rank-change window compares the raw 10000, not 10200, with Bob's 5000. While it is
		// open, GoRankButton stays disabled.
		Assert.Equal("me 10000 1 / Bob 5000 2", change.MyNameLabel.text + " " + change.MyScoreLabel.text + " " + change.MyRankLabel.text
			+ " / " + change.FriendNameLabel.text + " " + change.FriendScoreLabel.text + " " + change.FriendRankLabel.text);
		Assert.False(result.GoRankButton.isEnabled);
		UICamera.Click(changeOk);
		Assert.False(changeOk.activeSelf);
		Assert.True(result.GoRankButton.isEnabled);

		// Submitting a name adds "ACE" with the bonused 10200 to the local ranks, which must stay
		// sorted from highest to lowest.
		input.text = "ACE";
		input.Submit();
		RankInfo[] local = RankDataManager.Get.localRanks;
		Assert.Contains(local, r => r.name == "ACE" && r.jifen == 10200);
		for (int i = 1; i < local.Length; i++) Assert.True(local[i - 1].jifen >= local[i].jifen);

		// With no tickets, Restart shows the shortage message and keeps the same GameInfo. With
		// one ticket it spends it, installs a new GameInfo and, after a frame, loads
		// MainGameScene.
		Global.PlayerInfo.GameTicket.Quantity = 0;
		UICamera.Click(restart);
		Assert.Equal("体力不足,请补充体力", result.messageBox.transform.FindChild("EmptyMessageBox/Message").GetComponent<UILabel>().text);
		Assert.Same(game, Global.PlayerInfo.GameInfo);
		Global.PlayerInfo.GameTicket.Quantity = 1;
		UICamera.Click(restart);
		UnityHost.Frame();
		Assert.Equal(0, Global.PlayerInfo.GameTicket.Quantity);
		Assert.NotSame(game, Global.PlayerInfo.GameInfo);
		Assert.Equal("MainGameScene", Application.loadedLevelName);
		NoExceptions();
	}

	[Fact]
	public void ResultBelowBestIsNotReportedAndRankingGoesToLobby()
	{
		GameInfo game = StartGame();
		// A best score of 20000 leaves the 10000 run below best.
		Global.PlayerInfo.MaxHighScore = 20000;
		Global.PlayerInfo.HighScore = 20000;
		ResultPanelHandler result = ResultPanel();
		GameObject rp = result.gameObject;
		GameObject rank = Button("Ranking", rp, rp, "OnRank");
		GameObject ok = HighScorePanel().transform.FindChild("OK").gameObject;
		// best holds the world top before the run, so the test can show that the run leaves it
		// unchanged.
		long best = RankDataManager.Get.worldRanks[0].jifen;
		// no rank answer yet, so the player has no row this week: the rank-change window stays shut
		Make("IngameRankChangePanel", null, typeof(RankChangeHandler));
		GameObject finish = FinishButton(game, 10000);

		UICamera.Click(finish);
		Assert.False(ok.activeSelf);
		// Below best, the high-score panel never opens and the result shows 10000 with no bonus.
		// MaxHighScore stays 20000 and nothing is reported to the world ranks. GoRankButton is
		// enabled at once because no rank-change window holds it.
		Assert.Equal("10000", result.ResultScore.text);
		Assert.Equal(20000, Global.PlayerInfo.MaxHighScore);
		Assert.Equal(best, RankDataManager.Get.worldRanks[0].jifen);
		Assert.True(result.GoRankButton.isEnabled);

		// Ranking goes to the lobby's ranking panel after one frame.
		UICamera.Click(rank);
		UnityHost.Frame();
		Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
		Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_Ranking, Global.LobbyPanelType);
		NoExceptions();
	}
}
