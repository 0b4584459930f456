/*
 * Wraps one runtime GameObject with an AudioSource and fades its volume between 0 and 1. Play
 * replaces the object with a new one for the clip and can start a fade-in. Stop can start a
 * fade-out and then destroys the object after the fade time. The owner must call Update each
 * frame, because this plain class is not updated by Unity.
 */
using UnityEngine;

public class QSoundObj
{
    private GameObject m_gameObj;

    private float m_startVolume;
    private float m_currentVolume;
    private bool m_isFading;
    /// <summary>
    /// Fade length in seconds; Stop with a fade destroys the object after this same time, as the
    /// fade ends.
    /// </summary>
    private float m_fadeTime = 1.0f;
    private float m_endVolume = 1.0f;
    private float m_fadeSpeed = 1.0f;

    public bool IsEqualAudio(AudioClip clip)
    {
        return (clip == GetAudioClip());
    }

    AudioSource GetAudioSource()
    {
        if (null == m_gameObj)
            return null;

        return m_gameObj.GetComponent<AudioSource>();
    }

    AudioClip GetAudioClip()
    {
        AudioSource source = GetAudioSource();
        if (null == source)
            return null;

        return source.clip;
    }

    public bool Play(AudioClip audioClip, bool isLoop, bool isFadeIn)
    {
        if (null == audioClip)
            return false;

        // Playing the clip already loaded returns without a restart; a different clip destroys the
        // old object and builds a new one.
        if (audioClip == GetAudioClip())
            return true;

        if (null != m_gameObj)
            GameObject.Destroy(m_gameObj);
        m_gameObj = new GameObject("Audio: " + audioClip.ToString());

        AudioSource source = m_gameObj.AddComponent<AudioSource>();
        source.clip = audioClip;
        source.loop = isLoop;
        source.Play();

        if(isFadeIn)
            FadeAudio(true);

        // Looping music survives scene loads; a one-shot object destroys itself after the clip
        // length.
        if (isLoop)
        {
            GameObject.DontDestroyOnLoad(m_gameObj);
        }
        else
        {
            GameObject.Destroy(m_gameObj, audioClip.length);
        }

        return true;
    }

    public void Stop(bool isFadeOut)
    {
        if(isFadeOut)
        {
            FadeAudio(false);
            GameObject.Destroy(m_gameObj, m_fadeTime);
        }
        else
        {
            GameObject.Destroy(m_gameObj);
        }
    }

    public void Pause()
    {
        AudioSource source = GetAudioSource();

        if(null != source)
        {
            source.Pause();
        }
    }

    /// <summary>
    /// Becomes false once the object is destroyed, because the destroyed object then compares equal
    /// to null, and that stops Update.
    /// </summary>
    public bool IsSafeObj()
    {
        return (GetAudioClip() != null);
    }

    public void Update()
    {
        if (!IsSafeObj())
            return;

        if (m_isFading)
        {
            // Volume moves by 1/m_fadeTime per second, so with the 1 second default a fade takes
            // about 60 frames at 60 fps; Lerp from 0 to 1 clamps any overshoot past the end into
            // range.
            float deltaVolume = m_fadeSpeed * Time.deltaTime;

            if (m_endVolume > m_startVolume)
            {
                m_currentVolume += deltaVolume;
                if (m_currentVolume > m_endVolume)
                    m_isFading = false;
            }
            else
            {
                m_currentVolume -= deltaVolume;
                if (m_currentVolume < m_endVolume)
                    m_isFading = false;
            }

            GetAudioSource().volume = Mathf.Lerp(0.0f, 1.0f, m_currentVolume);
        }
    }

    /// <summary>
    /// Sets the start and end volumes and resets the current volume; the volume itself changes only
    /// in later Update calls.
    /// </summary>
    private void FadeAudio(bool isFadeIn)
    {
        m_startVolume = (isFadeIn ? 0.0f : 1.0f);
        m_endVolume = (isFadeIn ? 1.0f : 0.0f);

        m_currentVolume = m_startVolume;
        m_fadeSpeed = (1.0f / m_fadeTime);

        m_isFading = true;
    }
}
