/*
 * Shows a boss banner when the game info raises its boss-appeared event. The handler finds the
 * boss in the scene, fills the stage and boss labels, and slides the panel 500 units right over
 * one second. Five seconds later it slides the panel 500 units back. The subscription made in
 * Start is removed in OnDestroy, and that removal checks for null because the game info may
 * already be gone at teardown.
 */
using UnityEngine;
using System.Collections;

public class BossAppearUI : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Global.PlayerInfo.GameInfo.OnBossAppeared += OnBossAppeared;
    }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
            Global.PlayerInfo.GameInfo.OnBossAppeared -= OnBossAppeared;
    }

    void OnBossAppeared()
    {
        // Takes the first boss behaviour the scene search returns, and reads the stage, name and
        // level passed to Init from it.
        BossAttackBehavior boss = (BossAttackBehavior)FindObjectOfType(typeof(BossAttackBehavior));
        Init(boss.stage, boss.bossName, boss.bossLevel);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Init(string Stage, string bossName, int bossLevel)
    {
        GameObject stageObj = Global.UtilFunction.GetChild(gameObject, "StageLabel");
        if (null != stageObj)
        {
            UILabel uiLabel = stageObj.GetComponent<UILabel>();
            if (null != uiLabel)
            {
                uiLabel.text = Stage;
            }
        }

        GameObject bossObj = Global.UtilFunction.GetChild(gameObject, "BossLabel");
        if (null != bossObj)
        {
            UILabel uiLabel = bossObj.GetComponent<UILabel>();
            if (null != uiLabel)
            {
                QDataUIText uiText = QGameDataMgr.Get.FindUIText(eUIText.MSG_LevelText);
                // The level text entry is a format pattern whose {0} receives the level. A boss at
                // level 3 shows its name, a space, then that pattern filled with "3".
                string strText = string.Format(uiText.Context, bossLevel.ToString());
                uiLabel.text = string.Format("{0} {1}", bossName, strText);
            }
        }

        Vector3 targetPos = gameObject.transform.localPosition + new Vector3(500f, 0f, 0f);
        Hashtable tw = new Hashtable();
        tw["time"] = 1f;
        tw["position"] = targetPos;
        tw["islocal"] = true;

        iTween.MoveTo(gameObject, tw);

        // Runs five seconds after the slide-in starts. The slide takes one second, so the return
        // move starts from the fully shown position.
        Invoke("DisAppearBossInfo", 5f);
    }

    void DisAppearBossInfo()
    {
        Vector3 targetPos = gameObject.transform.localPosition + new Vector3(-500f, 0f, 0f);
        Hashtable tw = new Hashtable();
        tw["time"] = 1f;
        tw["position"] = targetPos;
        tw["islocal"] = true;

        iTween.MoveTo(gameObject, tw);
    }
}
