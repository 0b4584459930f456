/*
 * Button handler that shows the serialized exit panel by activating it on click.
 */
using UnityEngine;

public class Exitgame : MonoBehaviour
{
    [SerializeField]
    private GameObject exitPanel;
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
        exitPanel.SetActive(true);
    }
}
