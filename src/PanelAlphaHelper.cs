using UnityEngine;

// Shows and hides the panel it sits on (the wait-network overlay); hidden until the first Show.
public class PanelAlphaHelper : MonoBehaviour
{
    void Awake()
    {
        Hide();
    }

    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
