using UnityEngine;

/// <summary>
/// The attendance / gift-box card panel. Open shows it for a kind of event and a gift box; the answer of
/// the check-in or gift-box request turns the card (CardAnimation) over to that gift; the CardButton
/// child then closes the panel.
/// </summary>
public class AttendancePanel : MonoBehaviour
{
    public enum EventType
    {
        eAttendance,
        eMission,
        eInvite,
        eFriendship,
        eParty,
    }

    public CardAnimation Card = null;

    EventType PanelType;
    int giftIndex;

    public int GiftIndex
    {
        get { return giftIndex; }
    }

    CardAnimation GetCard()
    {
        if (null == Card)
            Card = GetComponentInChildren<CardAnimation>();
        return Card;
    }

    public void Open(EventType type, int index)
    {
        PanelType = type;
        giftIndex = index;
        NGUITools.SetActive(gameObject, true);
        GetCard()._EventType = type;
    }

    public EventType GetPanelType()
    {
        return PanelType;
    }

    public void SetCard(CardAnimation.CARD_TYPE type)
    {
        GetCard()._CardType = type;
    }

    public void Recv_CheckIn_Success(RES_CHECKIN res)
    {
        TurnCard(res.GiftID);
    }

    public void Recv_GiftBox_Success(RES_GIFTBOX res)
    {
        TurnCard(res.GiftID);
    }

    void TurnCard(int giftID)
    {
        GetCard().SetData(giftID);
        GetCard().IsOpen = true;
    }

    // back to the closed card and the open button
    public void Reset()
    {
        GetCard().IsOpen = false;
        CardButton button = GetComponentInChildren<CardButton>();
        if (null != button)
            button.Reset();
    }

    public void EffectStop()
    {
        GetCard().CancelInvoke("DestoryEffect");
        GetCard().DestoryEffect();
    }
}
