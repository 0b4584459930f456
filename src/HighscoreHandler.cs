/*
 * Runs the best-score window. It latches renewHighScore once the running total beats the stored
 * high score, and shows the window on request. On OK it hides the window, grants five game
 * tickets, refreshes the bottom bar and hands over to the result panel.
 */
using UnityEngine;

public class HighScoreHandler : MonoBehaviour {

    public UILabel HighScoreTitleMsg;
    public UILabel HighScoreLabel;
    public UILabel HighScore;
    public UILabel GetStarLabel;
    private long myHighScore;
    public bool renewHighScore = false;

	// Use this for initialization
    void Start()
    {
        SetLabelData();

        // Deactivating everything and then reactivating only the root hides the children but keeps
        // this object active. That way Update keeps running and the object can still be found by
        // name.
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;

        myHighScore = Global.PlayerInfo.RecentScore;
    }

    // Update is called once per frame
    void Update()
    {
        if (!renewHighScore && Global.PlayerInfo.GameInfo != null)
        {
            // The flag is never cleared here, so once the total passes the high score it stays
            // true for the rest of this object's life.
            if (Global.PlayerInfo.HighScore < Global.PlayerInfo.GameInfo.CalculateTotalScore())
            {
                renewHighScore = true;
            }
        }
    }

    public void HighScoreWindowPop()
    {
        SetLabelData();

        this.gameObject.SetActiveRecursively(true);
    }

    void SetUITextMsg(eUIText msg, UILabel label)
    {
        QDataUIText uitext = QGameDataMgr.Get.FindUIText(msg);

        // A missing text entry leaves the label empty rather than keeping its prefab text.
        if (uitext == null)
        {
            label.text = string.Format("");
        }
        else
        {
            label.text = string.Format(uitext.Context);
        }
    }

    void SetLabelData()
    {
        SetUITextMsg(eUIText.MSG_GameBestScoreTitle, HighScoreTitleMsg);
        SetUITextMsg(eUIText.MSG_GameBestScoreText, HighScoreLabel);
        HighScoreLabel.color = Color.cyan;
        HighScore.text = string.Format("{0}", Global.PlayerInfo.RecentScore);
        GetStarLabel.color = Color.yellow;
    }

    void OnOK()
    {
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;

        Global.PlayerInfo.GameTicket.Quantity += 5;
        QUseNetworkHelper.Get.BottomUIUpdate();
        
        // The result panel keeps its root active after collapsing itself, which is what lets this
        // name lookup find it.
        GameObject ResultWindow = GameObject.Find("IngameResultPanel");
        ResultPanelHandler rph = ResultWindow.GetComponent<ResultPanelHandler>();

        if(rph != null)
        {
            rph.ResultButtonEnable(true);
            rph.ResultWindowPop();
        }
    }
}
