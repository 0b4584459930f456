/*
 * Handles a click that leaves the plane selection view. A locked current main ship or sub is
 * swapped back to the last one, with UpdateUI after each swap so the hangar shows the restored
 * ship. The plane grid is then hidden, the large plane area and texture are shown again, and the
 * small area is hidden.
 */
using UnityEngine;

public class EventBacktoMain : MonoBehaviour
{
    public GameObject myHangarMgr = null;
    public GameObject myGrid_PlaneCheckBox = null;
    public CommonMessageBox MessageBox = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (player.CurrentMainShip.IsLocked)
        {
            player.CurrentMainShip = player.LastMainShip;

            HangarUIManager.Get.UpdateUI();
        }

        if (Global.PlayerInfo.CurrentSub != null)
        {
            if (Global.PlayerInfo.CurrentSub.IsLocked)
            {
                player.CurrentSub = player.LastSub;
                HangarUIManager.Get.UpdateUI();
            }
        }

        if (null != myHangarMgr)
        {
            HangarUIManager hangarMgr = myHangarMgr.GetComponent<HangarUIManager>();
            hangarMgr.HidePlaneGrid();
        }

        HangarUIManager.Get.m_MainPlaneArea.SetActive(true);
        HangarUIManager.Get.m_PlaneAreaSmall.SetActive(false);
        HangarUIManager.Get.m_Texture.SetActive(true); // 원본텍스쳐 원상복귀

        // Only at XinShouManager step 10 does this click move the step to 11, pass OnStep11 to
        // JuQingManager and destroy the XinShou object.
        if (10 == XinShouManager.Instance.Step)
        {
            ++XinShouManager.Instance.Step;
            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep11));
            Destroy(GameObject.Find("XinShou"));
        }

    }



}
