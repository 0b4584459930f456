// Ids of rows in the UI text table (QDataUIText.ID, written by name in Data/UIText).
public enum eUIText
{
    MSG_BtnBuy = 1,
    MSG_LevelText,
    MSG_NoticeText1,
    MSG_NoticeText2,
    MSG_FriendshipPoint,
    MSG_InquiryEmail,
    MSG_IngameHiperBoosterText,
    MSG_GameBestScoreTitle,
    MSG_GameBestScoreText,
    MSG_GameChangeRankingTitle,
    MSG_Timer,
    MSG_TimerCount,
    MSG_TotalPlayTime,
    MSG_TotalFlyingCounter,
    MSG_TotalTakeCore,
    MSG_TotalDestroyCounter,
    MSG_TotalDestroyBossCounter,
    MSG_BestScore,
    MSG_BestScorePlane,
    MSG_BestDestroyCounter,
    MSG_BossDestroyBossCounter,
    MSG_FormationName,
    MSG_FormationCreationDate,
    MSG_FormationCreationDateText,
    MSG_FormationThisWeekBestScore,
    MSG_FormationWarCounter,
    MSG_FormationRecord,
    MSG_FormationBestScore,
    MSG_FormationBossDestroyBossCounter,
    UI_TXT_LOADING_VIEW_1,
    UI_TXT_LOADING_VIEW_2,
    UI_TXT_LOADING_VIEW_3,
}

// Ids of rows in the message table (QDataMessage.ID).
public enum eMessage
{
    MSG_GameQuit = 50,
    MSG_LogOut = 51,
    MSG_StarSend = 52,
    MSG_StarSendReception = 53,
    MSG_StarSendReceptionDeny = 54,
}

// Ids of rows in the message table (QDataMessage.ID).
public enum MessageKeyValue
{
    buy_item_max_count_count = 19,
    no_select_item_to_buy = 91,
}
