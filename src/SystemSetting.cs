using UnityEngine;

public class SystemSetting : MonoBehaviour {
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep ;
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
