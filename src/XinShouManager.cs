/*
 * Keeps one step counter, stored in PlayerPrefs under "XinShouStep" as a decimal string, and
 * offers one method per panel that spawns the prefab XinShou/XinShouPanelN under the scene's
 * UICamera. The instance is built lazily on first access to Instance, and its constructor loads
 * the saved step and writes it straight back. None of the OnStep methods read or change Step, so
 * the caller decides which panel to show and when to advance. OnStep8 alone also grants 5 Crystal
 * and refreshes the bottom UI before its panel appears.
 */
using UnityEngine;


public class XinShouManager
{
    /// <summary>
    /// This field is public and writable. Setting it to null makes the next Instance access rebuild
    /// the manager and re-read the saved step.
    /// </summary>
    public static XinShouManager m_Instance = null;

    /// <summary>
    /// GetString returns an empty string for a missing key, so a fresh install starts at 0, while a
    /// stored "4" yields step 4. int.Parse throws FormatException if the stored text is not a whole
    /// number. The final SetString ensures the key exists after construction.
    /// </summary>
    public XinShouManager ()
    {
        if (!string.IsNullOrEmpty (PlayerPrefs.GetString ("XinShouStep"))) {
            m_step = int.Parse (PlayerPrefs.GetString ("XinShouStep"));
        } else {
            m_step = 0;
        }
        PlayerPrefs.SetString ("XinShouStep", m_step.ToString ());
    }

    /// <summary>
    /// The manager is built on first access, so the saved step is read the first time any caller
    /// uses Instance.
    /// </summary>
    public static XinShouManager Instance {
        get {
            if (m_Instance == null) {
                m_Instance = new XinShouManager ();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// This field mirrors the stored prefs value, and the constructor and the Step setter change
    /// both together.
    /// </summary>
    int m_step;

    public int Step {
        get{ return m_step; }
        // Each assignment writes the prefs entry at once, so Step = 3 stores "3". Unity writes
        // prefs to disk on PlayerPrefs.Save or on quit.
        set { m_step = value; PlayerPrefs.SetString ("XinShouStep", m_step.ToString ()); }
    }

    public void OnStep1 ()
    {
        // FindObjectOfType returns one active UICamera or null. With none in the scene, this
        // method does nothing and no panel appears.
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel1"));
            // Every panel gets the same name, so objects from different steps can't be told apart
            // by name.
            obj.name = "XinShou";
            // Assigning the parent keeps the world transform. Local position and scale are set
            // afterwards to pin the panel at (0, 0, -55) with scale 1 relative to the camera.
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    /// <summary>
    /// This runs the same steps as OnStep1 with only the prefab path changed. OnStep3 to OnStep12
    /// follow the same pattern, apart from OnStep8's reward.
    /// </summary>
    public void OnStep2 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel2"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep3 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel3"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep4 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel4"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep5 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel5"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep6 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel6"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep7 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel7"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep8 ()
    {
        // The reward is granted on every call, before the UICamera check. It is added even when no
        // panel can be shown, and calling twice adds 10.
        Global.PlayerInfo.Crystal += 5;
        // This is called right after the Crystal change, so the refresh sees the new total.
        QUseNetworkHelper.Get.BottomUIUpdate ();
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel8"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep9 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel9"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep10 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            // Resources.Load paths are relative to a Resources folder and omit the file extension,
            // so this loads XinShouPanel10.prefab under XinShou in such a folder.
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel10"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    public void OnStep11 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel11"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }

    /// <summary>
    /// This is the highest-numbered panel in the class. Like every OnStep method it leaves Step
    /// unchanged, so the caller must advance Step to move past it.
    /// </summary>
    public void OnStep12 ()
    {
        UICamera mUICamera = GameObject.FindObjectOfType<UICamera> ();
        if (mUICamera != null) {
            GameObject obj = (GameObject)GameObject.Instantiate (Resources.Load ("XinShou/XinShouPanel12"));
            obj.name = "XinShou";
            obj.transform.parent = mUICamera.transform;
            obj.transform.localPosition = new Vector3 (0, 0, -55);
            obj.transform.localScale = new Vector3 (1, 1, 1);
        }
    }
}
