/*
 * TodayMissionPop shows today's mission message for two seconds. It activates the panel tree,
 * colors the title label, fills the message from the mission table looked up by TodayMissionID,
 * and schedules CloseTodayMission. Closing deactivates the whole tree, then sets this object
 * itself active again, so only its children end up hidden. SetSubjectType maps a subject string to
 * SUBJECT_TYPE and leaves the field unchanged for an unknown string.
 */
using UnityEngine;

public class TodayMissionPanelHandler : MonoBehaviour {

    public UILabel TodayMissionLabel = null;
    public UILabel TodayMissionMessage = null;

    int TodayMissionID;
    SUBJECT_TYPE SubjectType;
    int TodayMissionSubjectValue;
    string TodayMissionScript;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void SetSubjectType(string subjecttype)
    {
        switch (subjecttype)
        {
            case "Score":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_SCORE;
                break;
            case "EnemyKill":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_ENEMYKILL;
                break;
            case "BossKill":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_BOSSKILL;
                break;
            case "MaxCombo":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_MAXCOMBO;
                break;
            case "GetCore":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_GETCORE;
                break;
            case "UseBomb":
                SubjectType = SUBJECT_TYPE.SUBJECT_TYPE_USEBOMB;
                break;
        }
    }

    public void TodayMissionPop()
    {
        gameObject.SetActiveRecursively(true);
        SetLabelData();
        Invoke("CloseTodayMission", 2.0f);
    }

    void CloseTodayMission()
    {
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }

    void SetLabelData()
    {
        Color c = new Color32(255, 130, 110, 255);
        TodayMissionLabel.color = c;

        QDataTodayMission todaymission = QGameDataMgr.Get.FindTodayMission(TodayMissionID);
        // The entry is used without a null check, so TodayMissionID must match a table entry.
        TodayMissionMessage.text = todaymission.Script;
        c = new Color32(255, 205, 35, 255);
        TodayMissionMessage.color = c;
    }
}
