/*
 * Background scroll of the in-game scenes (created on first use when the scene has none). Each frame the
 * flight distance grows by Global.FlowSpeed, streamSpeedRate times faster in stream mode, and the game
 * time by the frame time. The stream mode started by StartStreamMode lasts while GameInfo.IsStreamMode is on.
 */
using UnityEngine;

public class BackGroundControlMgr : MonoBehaviour
{
    private static BackGroundControlMgr m_instance;
    public static BackGroundControlMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObject("BackGroundControlMgr").AddComponent<BackGroundControlMgr>();
            }
            return m_instance;
        }
    }

    public float streamSpeedRate = 5f;
    private bool streamMode;

    void Awake()
    {
        m_instance = this;
    }

    public void StartStreamMode(bool tutorial)
    {
        streamMode = true;
    }

    void Update()
    {
        GameInfo gameInfo = Global.PlayerInfo.GameInfo;
        if (gameInfo == null)
            return;

        streamMode = streamMode && gameInfo.IsStreamMode;

        Global.FlyDistance += Global.FlowSpeed * (streamMode ? streamSpeedRate : 1f) * Time.deltaTime;
        gameInfo.GameTime += Time.deltaTime;
    }
}
