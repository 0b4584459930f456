/*
 * Keeps a single persistent background music player that swaps tracks with a fade. Play starts the
 * new clip in a fresh QSoundObj with looping and fade-in, and hands the old one to m_fadeOutObj to
 * fade out. QSoundObj is a plain class that Unity does not update, so this component's Update
 * ticks both objects to move their volumes.
 */
using UnityEngine;

public class QBgmMgr : MonoBehaviour
{
    private static QBgmMgr m_instance = null;

    /// <summary>
    /// Creates the manager on a new persistent GameObject the first time it is read while none
    /// exists.
    /// </summary>
    public static QBgmMgr Get
    {
        get
        {
            if (null == m_instance)
            {
                GameObject obj = new GameObject("QBgmMgr");
                m_instance = obj.AddComponent<QBgmMgr>();
                DontDestroyOnLoad(obj);
            }
            return m_instance;
        }
    }

    public void OnApplicationQuit()
    {
        m_instance = null;
    }

	/// <summary>
	/// Makes the most recently constructed component the instance that Get returns.
	/// </summary>
	public QBgmMgr()
    {
        m_instance = this;
    }

    private QSoundObj m_soundObj;
    // the last BGM while it fades out
    private QSoundObj m_fadeOutObj;

    private AudioClip m_lastPlayClip;

    void Update()
    {
        if(m_soundObj != null)
            m_soundObj.Update();
        if (m_fadeOutObj != null)
            m_fadeOutObj.Update();
    }

    /// <summary>
    /// Replays the QBgm attached to the object tagged MainCamera, if there is one.
    /// </summary>
    public void PlayGameBGM()
    {
        GameObject obj = GameObject.FindWithTag("MainCamera");

        if (null != obj)
        {
            QBgm bgm = obj.GetComponent<QBgm>();
            if (bgm != null)
            {
                bgm.Play();
            }
        }
    }

    public bool Play(AudioClip audioClip)
    {
        // The clip is remembered even when it is null or music is disabled, so SetEnable(true) can
        // start it later.
        m_lastPlayClip = audioClip;

        if (null == audioClip)
        {
            Debug.Log("sound resource load fail audioClip == null");
            return false;
        }

        if(m_soundObj != null)
        {
            // Requesting the clip that is already playing returns without restarting it.
            if (m_soundObj.IsEqualAudio(audioClip))
                return true;
        }

        QSoundObj prevSoundObj = m_soundObj;
        m_soundObj = new QSoundObj();

        // With music disabled the new QSoundObj stays empty, yet the old track still fades out
        // below.
        if (SetupDataInfo.Get.IsBgmEnable())
        {
            m_soundObj.Play(audioClip, true, true);
        }

        if (prevSoundObj != null)
        {
            prevSoundObj.Stop(true);
            m_fadeOutObj = prevSoundObj;
        }

        return true;
    }

    public bool Play(string strSoundResName)
    {
        AudioClip audioClip = Resources.Load(strSoundResName) as AudioClip;
        if (null == audioClip)
        {
            Debug.Log("sound resource load fail " + strSoundResName);
            return false;
        }

        return Play(audioClip);
    }

    public void Stop(bool isFadeOut)
    {
        if (m_soundObj != null)
        {
            m_soundObj.Stop(isFadeOut);
        }
    }

    public void Pause()
    {
        if(m_soundObj != null)
        {
            m_soundObj.Pause();
        }
    }

    public void SetEnable(bool isEnable)
    {
        if (isEnable)
        {
            if (m_soundObj != null)
            {
                // Re-enabling plays the remembered clip on the current object; disabling stops it
                // at once without a fade.
                m_soundObj.Play(m_lastPlayClip, true, true);
            }
        }
        else
        {
            this.Stop(false);
        }
    }
}
