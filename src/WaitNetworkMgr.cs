/*
 * A lazily created singleton holding one wait overlay loaded from Resources and kept across scene
 * loads. Show and Hide bracket a network wait under a key, and only one wait is allowed at a time.
 */
using UnityEngine;
using System;

public class WaitNetworkMgr
{
    static WaitNetworkMgr m_instance = null;
    public static WaitNetworkMgr Get
	{
		get {
			if(m_instance == null)
			{
				m_instance = new WaitNetworkMgr();		
				m_instance.Init();
			}
			return m_instance;
		}
	}
	
    private GameObject m_WaitNetworkPanel;
    private PanelAlphaHelper m_alphaHelper;

    private string m_waitKey;

	public void Init()
	{
		m_WaitNetworkPanel = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("Prefabs/UI/Common/WaitNetworkUI"));
        GameObject.DontDestroyOnLoad(m_WaitNetworkPanel);

        NGUITools.SetActive(m_WaitNetworkPanel, true);

        m_alphaHelper = m_WaitNetworkPanel.AddComponent<PanelAlphaHelper>();
	}

    public void Show(string key)
    {
        // A second Show before Hide throws; a null or empty key passes this check and leaves the
        // slot looking free for the next Show.
        if (!string.IsNullOrEmpty(m_waitKey))
            throw new Exception(string.Format("WaitNetworkMgr : already used. Current[{0}] Req[{1}]", m_waitKey, key));

        m_waitKey = key;

        m_alphaHelper.Show();
    }

    private void Clear()
    {
        m_waitKey = string.Empty;

        m_alphaHelper.Hide();
    }

    public void Hide(string key)
    {
        if (key != m_waitKey)
            throw new Exception(string.Format("WaitNetworkMgr : not equal key. Current[{0}] Req[{1}]", m_waitKey, key));

        Clear();
    }

    public void HideForce()
    {
        Clear();
    }
}
