using UnityEngine;

// Plays the story lines of JuQing for a key in a JuQingpanel under the UI camera; when they are over,
// the callback takes the tutorial on. A key without lines goes on at once.
public class JuQingManager
{
    public delegate void CallBackToNextStep();

    public static JuQingManager Instance
    {
        get { return Singleton<JuQingManager>.Instance; }
    }

    public void SetJuQing(int key, CallBackToNextStep callBack)
    {
        if (!JuQing.Instance.m_JuQings.ContainsKey(key))
        {
            if (null != callBack)
                callBack();
            return;
        }

        GameObject obj = new GameObject("JuQing");
        UICamera camera = Object.FindObjectOfType<UICamera>();
        if (null != camera)
            obj.transform.parent = camera.transform;
        JuQingpanel panel = obj.AddComponent<JuQingpanel>();
        panel.m_Key = key;
        panel.m_CallBack = callBack;
    }
}
