/*
 * Plays an opening animation each time a message popup is enabled, and hides a shared mask object
 * while any popup is open. A static counter shared by all instances tracks how many are open. The
 * mask is shown again only when the count drops to zero or below.
 */
using UnityEngine;

public class messageFade : MonoBehaviour {
    public UISprite m_SpriteBG;
    public UISprite m_SpriteMan;
    public UISprite m_SpriteKuang;
    public UILabel m_Message;

    private static int openCount = 0;

    // Use this for initialization
    void Start()
    {
        // Falls back to the mask held by PartsUpgradePanel.upPanel when none is assigned.
        if (maskPanel == null) maskPanel = PartsUpgradePanel.upPanel.maskMcLocal;
    }

    public GameObject maskPanel;
    /// <summary>
    /// Resolves the mask lazily, because Unity calls OnEnable before Start.
    /// </summary>
    GameObject maskMc
    {
        get
        {
            if (maskPanel == null)
                maskPanel = PartsUpgradePanel.upPanel.maskMcLocal;
            return maskPanel;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        // Each tween starts from a fixed value, so reopening replays the whole animation. The
        // background scales from 1 up to 622×160 over 0.3 s, and the frame grows from height 1 to
        // 287. The figure slides from x 600 to 215, and the text fades in over 0.2 s.
        m_SpriteBG.transform.localScale = new Vector3(1f, 1f, 1f);
        TweenScale.Begin(m_SpriteBG.gameObject, 0.3f, new Vector3(622f, 160f, 1f));
        m_SpriteKuang.transform.localScale = new Vector3(720f, 1f, 1f);
        TweenScale.Begin(m_SpriteKuang.gameObject, 0.3f, new Vector3(720f, 287f, 1f));
        m_SpriteMan.transform.localPosition = new Vector3(600f, -282f, 0f);
        TweenPosition.Begin(m_SpriteMan.gameObject, 0.3f, new Vector3(215f, -282f, 0f));
        m_Message.alpha = 0f;
        TweenAlpha.Begin(m_Message.gameObject, 0.2f, 1f);

        openCount++;
        if (maskMc != null) maskMc.SetActive(false);
    }
    void OnDisable()
    {
        // With two popups open, closing one leaves the count at 1, so the mask stays hidden.
        openCount--;
        if (maskMc != null && openCount <= 0) maskMc.SetActive(true);
    }
}
