/*
 * Plays sound effects by instantiating a prefab that carries an AudioSource with a clip and
 * starting it. Both Play overloads return null and play nothing while the sound-effect setting is
 * off or the prefab, its AudioSource or its clip is missing.
 */
using UnityEngine;

public class QSoundMgr : MonoBehaviour
{
    private static QSoundMgr m_instance = null;

    /// <summary>
    /// Created on first access on a persistent GameObject named QSoundManager.
    /// </summary>
    public static QSoundMgr Get
    {
        get
        {
            if (null == m_instance)
            {
                GameObject obj = new GameObject("QSoundManager");
                m_instance = obj.AddComponent<QSoundMgr>();
                DontDestroyOnLoad(obj);
            }
            return m_instance;
        }
    }

    public void OnApplicationQuit()
    {
        m_instance = null;
        Destroy(gameObject);
    }

    public QSoundMgr()
    {
    }

    public GameObject Play(string strSoundObjName, bool isLoop = false)
    {
        if (!SetupDataInfo.Get.IsSoundEffectEnable())
        {
            return null;
        }

        // The name is a Resources path to a prefab, such as the sweep sound path EnemySweep
        // passes.
        GameObject sourceSoundObj = Resources.Load(strSoundObjName) as GameObject;
        if (null == sourceSoundObj)
        {
            Debug.Log("sound resource load fail " + strSoundObjName);
            return null;
        }

        return Play(sourceSoundObj, isLoop);
    }

    public GameObject Play(GameObject sourceSoundObj, bool isLoop = false)
    {
        if (!SetupDataInfo.Get.IsSoundEffectEnable())
        {
            return null;
        }

        if (null == sourceSoundObj)
        {
            Debug.Log("soundObj is null");
            return null;
        }

        GameObject obj = GameObject.Instantiate(sourceSoundObj) as GameObject;
        
        AudioSource source = obj.GetComponent<AudioSource>();
        if (null == source)
        {
            Debug.Log("AudioSource not find. " + sourceSoundObj);
            return null;
        }

        if (null == source.clip)
        {
            Debug.Log("AudioSource clip is null. " + sourceSoundObj);
            return null;
        }

        source.loop = isLoop;
        source.Play();

        // One-shot copies destroy themselves after the clip length; looping copies are returned
        // for the caller to stop and destroy.
        if (!isLoop)
        {
            Destroy(obj, source.clip.length);
        }

        return obj;
    }

    public void SetEnable(bool isEnable)
    {
    }

    public bool IsEnable()
    {
        return SetupDataInfo.Get.IsSoundEffectEnable();
    }
}
