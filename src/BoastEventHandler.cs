using UnityEngine;

// The boast button: opens the boast window, which CloseBoastUI closes again.
public class BoastEventHandler : MonoBehaviour
{
    public GameObject BoastObject;

    public GameObject GetBoastObject()
    {
        return BoastObject;
    }

    void OnClick()
    {
        BoastObject.active = true;
    }
}
