/*
 * Button handler that, on click, destroys its parent GameObject and so removes the whole panel
 * that contains it.
 */
using UnityEngine;

public class ContinueGame : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        Destroy(transform.parent.gameObject); // 아.. UI 파괴하는거였
    }
}
