using UnityEngine;
using Xunit;

public class RankTests : TestBase
{
	[Fact]
	public void J27_TitlePanelShowsCurrentAndNextTitle()
	{
		Global.PlayerInfo.OnInit(new RES_INIT());
		Global.PlayerInfo.exp = 350;
		GameObject go = Make("ChenghaoPanel");
		ChenghaoPanel panel = go.AddComponent<ChenghaoPanel>();
		panel.m_dangqian = Label<UILabel>("cur", go); panel.m_jiacheng = Label<UILabel>("curAdd", go); panel.m_dengji = Label<UILabel>("curLv", go);
		panel.m_dangqian1 = Label<UILabel>("next", go); panel.m_jiacheng1 = Label<UILabel>("nextAdd", go); panel.m_dengji1 = Label<UILabel>("nextLv", go);
		UnityHost.Frame();
		QDataGaodaLevel cur = QGameDataMgr.Get.FindLevelChenghao(Global.PlayerInfo.level);
		Assert.Equal(cur.name, panel.m_dangqian.text);
		Assert.Equal(cur.LV.ToString(), panel.m_dengji.text);
		Assert.NotEqual(cur.name, panel.m_dangqian1.text);
		Assert.True(int.Parse(panel.m_dengji1.text) > cur.LV);
		NoExceptions();
	}
}
