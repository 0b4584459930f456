/*
 * Hands its clip to the shared background music manager on Awake.
 */
using UnityEngine;

public class QBgm : MonoBehaviour {

    public AudioClip m_audioClip;

    public void Play()
    {
        QBgmMgr.Get.Play(m_audioClip);
    }

    void Awake()
    {
        Play();
    }   
}
