using UnityEngine;
using Xunit;

public class TutorialTests : TestBase
{
	// Plays the story panel of a key: each line shows in turn and its button moves on.
	static void Story(int key)
	{
		string[] lines = JuQing.Instance.m_JuQings[key];
		UnityHost.Frames(2);
		for (int i = 0; i < lines.Length; ++i)
		{
			Transform line = GameObject.Find("JuQing").transform.FindChild("Line" + i);
			Assert.Equal(lines[i], line.GetComponent<UILabel>().text);
			UICamera.Click(line.FindChild("Button").gameObject);
			UnityHost.Frame();
		}
		Assert.Null(GameObject.Find("JuQing"));
	}

	static void Shown(int step)
	{
		Assert.NotNull(GameObject.Find("XinShou").transform.FindChild("Panel" + step));
		Assert.Equal(step.ToString(), PlayerPrefs.GetString("XinShouStep"));
	}

	[Fact]
	public void J15_TutorialStartsAndStepsMoveOn()
	{
		// the tutorial panels "XinShou/XinShouPanelN", registered as the host would; the first has its button
		for (int n = 1; n <= 12; ++n)
		{
			GameObject prefab = UnityHost.CreatePrefab("XinShouPanel" + n);
			Make("Panel" + n, prefab);
			UnityHost.RegisterPrefab("XinShou/XinShouPanel" + n, prefab);
		}
		Make("Button", (GameObject)Resources.Load("XinShou/XinShouPanel1"), typeof(BoxCollider), typeof(OnXinShouBtnClick));
		Global.PlayerInfo.OnInit(new RES_INIT());
		Make("UI", null, typeof(UICamera));
		Make("EventNoticeChecker", null, typeof(EventNoticeChecker));

		// a new player's lobby entry: the story of step 0, then the tutorial game
		Story(0);
		Assert.Equal("TutorialGameScene", Application.loadedLevelName);
		Assert.Equal(1, XinShouManager.Instance.Step);

		// back in the lobby at step 1: story, then the first panel, whose button pays 50 core
		Make("UI", null, typeof(UICamera));
		Make("EventNoticeChecker", null, typeof(EventNoticeChecker));
		Story(1);
		Shown(1);
		int core = Global.PlayerInfo.Core;
		UICamera.Click(GameObject.Find("XinShou/Button"));
		Assert.Equal(core + 50, Global.PlayerInfo.Core);
		Story(2);
		Shown(2);

		// the hangar tab takes step 2 on
		UICamera.Click(Make("HangarTab", null, typeof(BoxCollider), typeof(EventHandlerHangar)));
		Story(3);
		Shown(3);

		// leaving the upgrade panels takes step 6 on
		XinShouManager.Instance.Step = 6;
		HangarUIManager hangar = Make("Hangar").AddComponent<HangarUIManager>();
		hangar.UpgradePanel = Make("Upgrade", null, typeof(PartsUpgradePanel));
		hangar.SubUpgradePanel = Make("SubUpgrade", null, typeof(SubPartsUpgradePanel));
		UICamera.Click(Make("UpgradeBack", null, typeof(BoxCollider), typeof(UIButton), typeof(Event_ClassUpgrade)));
		Story(7);
		Shown(7);

		// the shop button of the bottom menu takes step 7 on; step 8 gives 5 crystal
		int crystal = Global.PlayerInfo.Crystal;
		UICamera.Click(Make("ShopButton", null, typeof(BoxCollider), typeof(CommonBottomEventHandler)));
		Story(8);
		Shown(8);
		Assert.Equal(crystal + 5, Global.PlayerInfo.Crystal);

		// the cockpit button takes step 11 on to the last panel
		XinShouManager.Instance.Step = 11;
		GameObject buy = Make("BuyItem", null, typeof(BoxCollider));
		buy.AddComponent<EventHandlerBuyItem>().Label_Star = Label<UILabel>("Star", buy);
		UICamera.Click(buy);
		Story(12);
		Shown(12);
		NoExceptions();
	}
}
