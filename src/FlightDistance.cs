using UnityEngine;

public class FlightDistance : MonoBehaviour {
    private tk2dTextMesh label;
    private float oldDist = -1;
	// Use this for initialization
	void Start () {
        label = GetComponent<tk2dTextMesh>();
        oldDist = -1;
	}
	
	// Update is called once per frame
	void Update () {
        if (oldDist == Global.FlyDistance)
        {
            return;
        }

        label.text = string.Format("{0}", Mathf.Floor(Global.FlyDistance));
        label.Commit();
        oldDist = Global.FlyDistance;
	}
}
