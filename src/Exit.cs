/*
 * Stays loaded across scenes and opens an exit panel when Escape, Home or PageUp is released. The
 * panel is not opened in LoginScene, while PauseDialog.isGloActive is true, or when an "exit"
 * child already exists under the UICamera.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
    }

	// Update is called once per frame
     void Update()
     {
       
         if (Input.GetKeyUp(KeyCode.Escape)||Input.GetKeyUp(KeyCode.Home)||Input.GetKeyUp(KeyCode.PageUp))
         {
         	UICamera u = FindObjectOfType<UICamera>();
     		// Naming the new panel "exit" is what makes this check block a second panel while one
     		// is open.
     		if (u.transform.FindChild("exit") == null&&Application.loadedLevelName!="LoginScene"&&PauseDialog.isGloActive!=true)
             {
                 GameObject obj = (GameObject)Instantiate(Resources.Load("Exit/ExitPanel"));
     			obj.name = "exit";
     			obj.SetActive(true);
                 obj.transform.parent = u.transform;
                 // Parented to the UI camera at the origin with z of -60 and unit scale.
                 obj.transform.localPosition = new Vector3(0, 0, -60);
     			obj.transform.localScale = new Vector3(1, 1, 1);
             }
         }
     }
}
