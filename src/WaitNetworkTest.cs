using UnityEngine;

public class WaitNetworkTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Invoke("ShowUI" ,3.0f) ;
	}

    void ShowUI()
    {
        WaitNetworkMgr.Get.Show("test");
        Invoke("HideUI", 3.0f);
    }

    void HideUI()
    {
        WaitNetworkMgr.Get.Hide("test");
        Invoke("ShowUI", 3.0f);
    }
	
	// Update is called once per frame
	void Update () {
	}
}
