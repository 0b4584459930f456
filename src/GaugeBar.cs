/*
 * Drives a UISlider from the player's HP rate every frame. When no DamageInfo is assigned it looks
 * for one on the Player-tagged object, retrying each frame until it finds one.
 */
using UnityEngine;

public class GaugeBar : MonoBehaviour 
{
    public DamageInfo damageInfo;

		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(null == damageInfo)
			{
				GameObject player = GameObject.FindWithTag("Player");
				
		        if (null != player)
		        {
				    damageInfo = player.GetComponent<DamageInfo>();
		        }
			}

            // The slider is fetched every frame and only updated once a DamageInfo is known.
            UISlider slider = GetComponent<UISlider>();

			if (damageInfo)
			{
                slider.sliderValue = damageInfo.CurrentHpRate;
			}
		}
}
