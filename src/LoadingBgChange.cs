/*
 * While enabled, swaps the sprite every 2 seconds through four names starting after coverBG; index
 * wraps from 3 back to 0, and disabling cancels the repeat.
 */
using UnityEngine;

public class LoadingBgChange : MonoBehaviour {
	
	UISprite ui;
	string[] spnames;
	int index;
	// Use this for initialization
	void Start () {
        
	}

    void Awake()
    {
        ui = gameObject.GetComponent<UISprite>();
        spnames = new string[] { "coverBG" ,"coverBG1","coverBG2","coverBG3"};
        index = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        InvokeRepeating("tick", 2.0f,2.0f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }
    public void tick()
    {
        index++;
        if (index == 4)
            index = 0;
        ui.spriteName = spnames[index];
    }

}
