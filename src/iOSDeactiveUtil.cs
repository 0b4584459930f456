using UnityEngine;

public class iOSDeactiveUtil : MonoBehaviour
{
    /// <summary>
    /// Deactivates its own object whenever it is enabled on an iPhone player build.
    /// </summary>
    void OnEnable()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }
}
