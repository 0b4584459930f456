/*
 * Opens the main or sub plane view when clicked, based on the type field. HangarUIManager switches
 * the view, and the large plane area and texture are hidden while the small area is shown.
 * EventBacktoMain reverses these three toggles.
 */
using UnityEngine;

public class Event_PlaneChange : MonoBehaviour {
    //자신이 클릭될시 이벤트 종류
    public HangarUIManager.UI_PLANETYPE type;

    //메인기체, 서브기체 선택시 나타날 그리드
    public GameObject MainGird = null;
    public GameObject SubGird = null;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
    
    void OnActivate()
    {
    }

    void OnClick() {
        switch (type)
        {
            case HangarUIManager.UI_PLANETYPE.MAINPLANE:
                HangarUIManager.Get.ViewChangeMain();
                HangarUIManager.Get.m_MainPlaneArea.SetActive(false);
                HangarUIManager.Get.m_PlaneAreaSmall.SetActive(true);
                HangarUIManager.Get.m_Texture.SetActive(false); // 원본텍스쳐 가리기


                // Only the main plane branch advances XinShouManager, from step 3 to 4 with
                // OnStep4 as the JuQingManager callback; the sub branch never changes the step.
                if (3 == XinShouManager.Instance.Step)
                {
                    ++XinShouManager.Instance.Step;
                    JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep4));
                    
                    Destroy(GameObject.Find("XinShou"));
                }

                break;
            case HangarUIManager.UI_PLANETYPE.SUBPLANE:
                HangarUIManager.Get.ViewChangeSub();
                HangarUIManager.Get.m_MainPlaneArea.SetActive(false);
                HangarUIManager.Get.m_PlaneAreaSmall.SetActive(true);
                HangarUIManager.Get.m_Texture.SetActive(false); // 원본텍스쳐 가리기
                break;
        }
    }
}
