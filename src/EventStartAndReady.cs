/*
 * Drives a button that either starts a game or returns to the hangar, depending on ButtonState set
 * through SetBtnState, and keeps a label matched to the player's game ticket count. A start first
 * checks tickets, then main ship and sub locks, showing a message and stopping at the first
 * failure. A missing ticket offers a purchase through RecvBuyStar. Only when every check passes
 * are a ticket and a magnet item consumed and the REQ_START sent through QUseNetworkHelper.
 */
using UnityEngine;
using System.Collections;

public class EventStartAndReady : MonoBehaviour
{
    public CommonMessageBox MessageBox = null;
    public GameObject TopMenu = null;
    public UILabel Label_Star = null;
    public UnityEngine.AudioClip StartAudioClip;
    public UnityEngine.AudioClip ReadyAudioClip;
    public BtnState ButtonState;

    /// <summary>
    /// Cached ticket count that Update compares against, so the label is only rewritten when the
    /// quantity changes, for example 3 to 2 after a start; starting at 0, the label is not written
    /// while the quantity stays 0.
    /// </summary>
    private int StarCount=0;
    // Use this for initialization
    void Start()
    {

    }

    public enum BtnState { eStart, eReady };

    // Update is called once per frame
    void Update()
    {
        //GameTicket 수량이 변했을때만 
        //StarCount와 라벨을 갱신한다.
        if (Global.PlayerInfo.GameTicket.Quantity != StarCount)
        {
            StarCount = Global.PlayerInfo.GameTicket.Quantity;
            Label_Star.text = StarCount.ToString();
        }
    }

    public void SetBtnState(BtnState state)
    {
        // The sprite lives on the UIButton's tweenTarget, while the sound is on this object; for
        // any state outside the switch, Clip stays null and the existing sound is kept, though
        // ButtonState is still stored.
        UIButton My_Button = this.gameObject.GetComponent<UIButton>();
        UISprite ButtonSprite = My_Button.tweenTarget.GetComponent<UISprite>();
        UIButtonSound ButtonSound = this.gameObject.GetComponent<UIButtonSound>();
        UnityEngine.AudioClip Clip = null;
        switch (state)
        {
            case BtnState.eStart:
                ButtonSprite.spriteName = "FIT_BTN_START";
                Clip = StartAudioClip;
                break;
            case BtnState.eReady:
                ButtonSprite.spriteName = "FIT_BTN_READY";
                Clip = ReadyAudioClip;
                break;
        }
        ButtonState = state;
        if (null!=Clip)
        {
            ButtonSound.audioClip = Clip;
        }
    }

    void OnClick()
    {
        // The stored ButtonState, not the sprite, decides which action a click runs.
        switch (ButtonState)
        {
            case BtnState.eStart:
                StartEvent();
                break;
            case BtnState.eReady:
                ReadyEvent();
                break;
        }
    }
    private void ReadyEvent()
    {
        if (TopMenu)
        {
            // Asks the top menu to switch to the hangar tab through a Unity SendMessage by method
            // name; nothing happens when TopMenu is unassigned.
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);
        }
    }


    public void StartEvent()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (null == player) return;
        //유저 돈 검사
        if (player.GameTicket.Quantity <= 0)
        {
            // With no tickets left, message 14 is shown with OK and NO buttons and RecvBuyStar
            // receives the answer; the start is abandoned either way.
            QDataMessage Msg = QGameDataMgr.Get.FindMessage(14);
            if (Msg != null)
            {
                MessageBox.SendMsg(Msg.Context, CommonMessageBox.MessageType.Message_OK_NO, this.RecvBuyStar);
            }
            return;
        }
        //메인 기체 유효 검사 :  lock감지 여부
        if (player.CurrentMainShip.IsLocked)
        {
            // A locked main ship shows message 42 and stops before any request is built.
            QDataMessage Msg = QGameDataMgr.Get.FindMessage(42);
            if (Msg != null)
            {
                MessageBox.SendMsg(Msg.Context, CommonMessageBox.MessageType.Message_NON, null);
            }
            return;
        }

        REQ_START req = new REQ_START();
        req.accesstoken = Global.AccountInfo.AccessToken;
        req.userid = Global.PlayerInfo.UserID;
        req.main = Global.PlayerInfo.CurrentMainShip.Idx;


        // Sub index 0 is sent when no sub is equipped; otherwise it is replaced by the sub's Idx
        // once its lock check passes.
        req.sub = 0;

        //서브 기체 유효 검사 : lock감지 여부
        if (Global.PlayerInfo.CurrentSub != null)
        {
            if (Global.PlayerInfo.CurrentSub.IsLocked)
            {
                QDataMessage Msg = QGameDataMgr.Get.FindMessage(42);
                if (Msg != null)
                {
                    MessageBox.SendMsg(Msg.Context, CommonMessageBox.MessageType.Message_NON, null);
                }
                return;
            }
            req.sub = Global.PlayerInfo.CurrentSub.Idx;
        }
        // the ticket and the magnet are spent only once the start goes through
        {
            // Costs are taken here, after every check and before SendStart, so any early return
            // above leaves the ticket count, play count and magnet stock untouched.
            --player.GameTicket.Quantity;
            ++player.TotalPlayCount;


            // 자석 아이템 판별 코드
            int magneticShieldCount;
            magneticShieldCount = int.Parse(PlayerPrefs.GetString("ItemMagneticShield"));
            // A stored count of 2 becomes 1 and turns on IsMagneticRange for this run; at 0 the
            // count is written back unchanged and the flag is left as it was.
            if (magneticShieldCount > 0)
            {
                magneticShieldCount--;
                QUseNetworkHelper.IsMagneticRange = true;
            }
            // 남은 개수 저장
            PlayerPrefs.SetString("ItemMagneticShield", magneticShieldCount.ToString());
            // The magnet count is kept both in PlayerPrefs and in the inventory, and both are
            // written here so they agree.
            Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.MagneticRange, magneticShieldCount);
            // -- end
        }
        QUseNetworkHelper.Get.SendStart(req);
    }

    void RecvBuyStar(bool isBuyStar)
    {
        if (isBuyStar)
        {
            // On OK, the purchase is routed to the common bottom menu found by tag; if that object
            // or its component is absent, the answer is dropped.
            GameObject bottom = GameObject.FindWithTag("UI_CommonBottomMenu");
            if (bottom != null)
            {                
                CommonBottomMenu bot_comp = bottom.GetComponent<CommonBottomMenu>();
                if (bot_comp != null)
                {
                    bot_comp.OnClickEvent(CommonBottomMenu.EventType.Event_StarBuy);
                }
            }
        }
    }

    IEnumerator LoadScene(string scenename)
    {
        int display_progress = 0;
        AsyncOperation async = Application.LoadLevelAsync(scenename);
        while (!async.isDone)
        {
            display_progress += 1;
            display_progress %= 5;
            yield return new WaitForSeconds(0.1f); // wait a little longer
        }
        Debug.Log("Loading complete");

    }

}
