/*
 * Clicking opens the CyronexNoticePopup on m_cyronexPanel; nothing happens if the panel is unset or
 * lacks that component.
 */
using UnityEngine;

public class EventHandlerCyronex : MonoBehaviour {

	public GameObject m_cyronexPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if (m_cyronexPanel != null)
		{
			CyronexNoticePopup cyronexPop = m_cyronexPanel.GetComponent<CyronexNoticePopup>();
			if (cyronexPop != null)
			{
				cyronexPop.ShowPopup();
			}
		}
	}
}
