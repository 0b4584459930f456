using UnityEngine;

public class HangarPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTabActive()
    {
        HangarUIManager.Get.ViewChangeMain();
        HangarUIManager.Get.HidePlaneGrid();
        HangarUIManager.Get.SubUpgradePanel.GetComponent<SubPartsUpgradePanel>()._IsVisible = false;
        HangarUIManager.Get.UpgradePanel.GetComponent<PartsUpgradePanel>()._IsVisible = false;
    }

}
