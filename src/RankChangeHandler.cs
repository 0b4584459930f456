/*
 * Detects whether the player moved up in this week's ranking during the game. If so, it shows a
 * window with the player next to the friend entry now at the new rank. Start stores the rank
 * before the game, and IsRankChange compares it with a re-sorted list and loads the friend's data.
 * RankChangeWindowPop then fills the labels and slides both halves in. OK or a boast closes the
 * window and re-enables the result panel's rank button.
 */
using System.Collections;
using UnityEngine;

public class RankChangeHandler : MonoBehaviour
{
    public GameObject MyRankWindow;
    public GameObject FriendRankWindow;
    public UILabel RankChangeLabel;
    public UILabel MyNameLabel;
    public UILabel MyScoreLabel;
    public UILabel MyRankLabel;
    public UILabel FriendNameLabel;
    public UILabel FriendScoreLabel;
    public UILabel FriendRankLabel;
    public UITexture MyPicture;
    public UITexture FriendPicture;
    public bool SuccessRankChange;

    private string friendID;
    private string friendname;
    private long friendscore;
    private int friendrank;
    /// <summary>
    /// These initialisers read the player info when the component is created, before Start runs.
    /// </summary>
    private string myID = Global.PlayerInfo.UserID;
    private string myname = Global.PlayerInfo.UserName;
    private long myscore = Global.PlayerInfo.RecentScore;
    private int myrank = Global.PlayerInfo.Rank;
    private Texture2D friendImage;
    private Texture2D myImage = Global.PlayerInfo.Photo;

    // Use this for initialization
    private void Start()
    {
        // Sorting first makes the rank read below follow this week's order.
        RankScoreMgr.Get.SortByThisweek();
        UserScoreInfo myinfo = RankScoreMgr.Get.Find(myID);
        if (null != myinfo)
        {
            // This is the rank before the game, and IsRankChange compares against it.
            myrank = myinfo.friend.nRanking;
        }
        else
        {
            //오류
            myrank = 0;
        }

        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
    }

    public bool IsRankChange()
    {
        RankScoreMgr.Get.SortByThisweek();
        UserScoreInfo myinfo = RankScoreMgr.Get.Find(myID);
        if (null == myinfo)
        {
            SuccessRankChange = false;
            return SuccessRankChange;
        }
        int recentrank = myinfo.friend.nRanking;

        // The score is refreshed even when the rank did not improve.
        myscore = myinfo.score.RecentScore;

        // A smaller rank number is higher, so moving from 5 to 3 passes this test. A stored 0
        // never exceeds a rank of 1 or more.
        if (myrank > recentrank)
        {
            myscore = myinfo.score.RecentScore;
            myrank = myinfo.friend.nRanking;
            myImage = myinfo.friend.KakaoImage;

            //3.내 인덱스 +1 값 구하기
            UserScoreInfo friendinfo = RankScoreMgr.Get.GetAt(recentrank);
            // GetAt is given the new rank number itself, and the entry it returns supplies every
            // friend field shown in the window.
            friendscore = friendinfo.score.RecentScore;
            friendrank = friendinfo.friend.nRanking;
            friendID = friendinfo.friend.FriendID;
            friendname = friendinfo.friend.szName;
            friendImage = friendinfo.friend.KakaoImage;

            SuccessRankChange = true;
        }
        else
        {
            SuccessRankChange = false;
        }

        return SuccessRankChange;
    }

    public void RankChangeWindowPop()
    {
        SetLabelData();

        this.gameObject.SetActiveRecursively(true);

        RankChangeAnimation(MyRankWindow, FriendRankWindow);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void SetLabelData()
    {
        //이미지, 네이, 점수, 랭킹,  넘어선다는 메시지,  라벨
        QDataUIText uitext = QGameDataMgr.Get.FindUIText(eUIText.MSG_GameChangeRankingTitle);

        if (uitext == null)
        {
            RankChangeLabel.text = string.Format("");
        }
        else
        {
            RankChangeLabel.text = string.Format(uitext.Context);
        }

        // Textures are replaced only when present, so a missing image leaves the prefab's texture
        // in place.
        if (myImage != null)
        {
            MyPicture.mainTexture = myImage;
        }

        if (friendImage != null)
        {
            FriendPicture.mainTexture = friendImage;
        }

        MyNameLabel.text = string.Format("{0}", myname);
        MyScoreLabel.text = string.Format("{0}", myscore);
        MyRankLabel.text = string.Format("{0}", myrank);

        FriendNameLabel.text = string.Format("{0}", friendname);
        FriendScoreLabel.text = string.Format("{0}", friendscore);
        FriendRankLabel.text = string.Format("{0}", friendrank);
    }

    private void RankChangeAnimation(GameObject mywindow, GameObject friendwindow)
    {
        Hashtable Movemenu = new Hashtable();
        // Both windows move to x and z of 0 in world space at this panel's current height, over
        // 1.5 seconds, sharing one argument table.
        Movemenu.Add("position", new Vector3(0, this.transform.position.y, 0f));
        Movemenu.Add("time", 1.5f);

        iTween.MoveTo(mywindow, Movemenu);
        iTween.MoveTo(friendwindow, Movemenu);
    }

    private void OnBoast()
    {
        // Sends the boast to the friend loaded by IsRankChange, then shows the boast panel with
        // that friend's name.
        KakaoManager.Get.SendMessage(friendID, friendname, KAKAO_SEND_MESSAGE.Boast);

        GameObject BoastMessageWindow = GameObject.Find("IngameBoastMessagePanel");
        BoastMessageHandler boastHandler = BoastMessageWindow.GetComponent<BoastMessageHandler>();
        if (boastHandler != null)
        {
            boastHandler.BoastMessagePop(friendname);
        }

        // Closing is delayed by one second so the boast panel appears first.
        Invoke("OnOK", 1f);
    }

    private void OnOK()
    {
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;

        GameObject FResultWindow = GameObject.Find("IngameResultPanel");
        ResultPanelHandler resultHandler = FResultWindow.GetComponent<ResultPanelHandler>();
        if (resultHandler != null)
        {
            // Unlike the best-score OK, this only re-enables the rank button and does not reopen
            // the result window.
            resultHandler.ResultButtonEnable(true);
        }
    }
}
