using UnityEngine;

public class PlayerBombBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (this.transform.childCount== 0) {
			Destroy(this.gameObject);
		}
	}
}
