/*
 * Fills a rank-change display, found by object name, with fixed sample names, scores and ranks. It
 * then uses iTween to move "DownUser" and "UpUser" to y -0.8 and 0.8 over three seconds. When
 * called each frame, CameraShake jitters both objects until one second after the move's duration,
 * then pins them at those final positions. Every lookup uses GameObject.Find, so each named object
 * must exist and be active in the scene.
 */
using UnityEngine;

public class RankChangeUI : MonoBehaviour {

    GameObject Down;
    GameObject Up;

    public bool shake = false;
    float prevTime;
    float ChangeTime;

	// Use this for initialization
    public GUITexture texture;
	void Start () {
        InitData();
        ChangeTime = 3.0f;
        prevTime = Time.time;

        // shake 시작
        shake = true;

        // Position 변경
        iTween.MoveTo(Down,new Vector3(0f,-0.8f,0f),ChangeTime);
        iTween.MoveTo(Up, new Vector3(0f, 0.8f , 0f), ChangeTime);
	}

	// Update is called once per frame
	void Update () {
        
	}



    public void InitData()
    {
        // 초기화
        Down = GameObject.Find("DownUser");
        Up = GameObject.Find("UpUser");

        SetText("myName","good");
        SetText("friendName","bad");
        SetText("myScore","2200");
        SetText("friendScore","1000");

        // 점수
        SetTk2dText("tk2dtextup","12");
        SetTk2dText("tk2dtextdown","456");

        // 랭킹
        SetText("UpRank","1");
        SetText("DownRank","2");

        // 화살표
        GameObject DownArrow = GameObject.Find("DownUserImage");
        DownArrow.GetComponent<UISprite>().spriteName = "RESULT_IMG_RANKDOWN";

        GameObject UpArrow = GameObject.Find("UpUserImage");
        UpArrow.GetComponent<UISprite>().spriteName = "RESULT_IMG_RANKUP";

    }

    public void SetTk2dText(string HierarchyName, string textValue)
    {
        GameObject textObject = GameObject.Find(HierarchyName);
        textObject.GetComponent<tk2dTextMesh>().text = string.Format("{0}", textValue);
        textObject.GetComponent<tk2dTextMesh>().Commit();

    }

    public void SetText(string HierarchyName, string textValue)
    {
        GameObject textObject = GameObject.Find(HierarchyName);
        textObject.GetComponent<UILabel>().text = textValue;
    }

    public void CameraShake()
    {
        if (shake)
        {
            shakeObject(Down);
            shakeObject(Up);
            // With ChangeTime 3, shaking stops on the first call made more than 4 seconds after
            // Start recorded prevTime.
            if (Time.time - prevTime > ChangeTime + 1.0f)
                shake = false;
        }
        else
        {
            // 고정
            Down.transform.position = new Vector3(0f, -0.8f, 0f);
            Up.transform.position = new Vector3(0f, 0.8f, 0f);
        }
    }

    public void shakeObject(GameObject obj)
    {
        Vector3 v = obj.transform.position;
        // Integer Random.Range excludes its maximum, so each axis moves by -0.01, 0 or 0.01 per
        // call.
        float x = (Random.Range(-1, 2) / 100.0f);
        float y = (Random.Range(-1, 2) / 100.0f);

        v.x = v.x + x;
        v.y = v.y + y;

        obj.transform.position = v;
    }
}
