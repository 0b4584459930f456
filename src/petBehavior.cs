using UnityEngine;

public class PetBehavior : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        gameObject.transform.position = player.transform.position;
    }
}
