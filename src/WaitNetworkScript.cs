/*
 * Animates a loading spinner by swapping the SpriteLoop child's sprite through ten frames, once
 * per 0.1 seconds of elapsed time.
 */
using UnityEngine;

public class WaitNetworkScript : MonoBehaviour
{
    private UISprite m_spriteLoop;
	
	private int m_lastSpriteIndex = 0;
	private int m_maxSprite = 10;
	
	private float m_delayTime = 0.1f;
	private float m_currentTime = 0;
	
	// Use this for initialization
	void Start ()
	{		
        UISprite[] sprites = this.GetComponentsInChildren<UISprite>();
        foreach (var sprite in sprites)
        {
            if (sprite.name == "SpriteLoop")
            {
                m_spriteLoop = sprite;
                break;
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (null == m_spriteLoop)
            return;

		m_currentTime += Time.deltaTime;

		if(m_delayTime < m_currentTime)
		{
			m_currentTime = 0;

			++m_lastSpriteIndex;
			if(m_lastSpriteIndex >= m_maxSprite)
			{
				m_lastSpriteIndex = 0;
			}
			// The index runs 0 to 9, so names go LOADING_02 up to LOADING_10, then LOADING_01; D2
			// pads the number to two digits.
			m_spriteLoop.spriteName = string.Format("LOADING_{0:D2}",(m_lastSpriteIndex+1));
            m_spriteLoop.MakePixelPerfect();
		}
	}
}
