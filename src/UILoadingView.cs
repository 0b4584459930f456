/*
 * Loading overlay. Start hides its children and disables its BoxCollider but keeps the root
 * active. LoadingPop stops the music, enables the collider, and shows a random help tip and a
 * loading text. For a non-empty scene name, it loads that scene asynchronously, cycling the
 * loading text every half second until the load finishes.
 */
using UnityEngine;
using System.Collections;

public class UILoadingView : MonoBehaviour 
{
	public UILabel LoadingLabel = null;
	public UILabel TipMessageLabel = null;
	int count = 0;
	bool isLoading = false;
	
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActiveRecursively(false);
		gameObject.GetComponent<BoxCollider>().enabled = false;
		gameObject.active = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void SetLabelData()
	{
		// The float result is truncated, so tip ids run from 1 to 9, with 10 only if the range
		// returns exactly its maximum.
		int n = (int)Random.Range(1.0f, 10.0f);
		QDataHelpTip tip = QGameDataMgr.Get.FindHelpTip(n);
        if (tip == null)
	       TipMessageLabel.text = string.Format( string.Empty );
        else
		TipMessageLabel.text = tip.Context;
		
		ChangeLoadingLabel();
	}
	
	void ChangeLoadingLabel()
	{
		// count cycles 0, 1, 2, stepping through UI_TXT_LOADING_VIEW_1 and the next two enum
		// values.
		QDataUIText txt = QGameDataMgr.Get.FindUIText( eUIText.UI_TXT_LOADING_VIEW_1 + count );
        if (txt == null)
            LoadingLabel.text = string.Format(string.Empty);
        else
		    LoadingLabel.text = string.Format( txt.Context );
		
		count++;
		
		if(count > 2)
			count = 0;
	}
	
	public void LoadingPop(string SceneName)
	{
        QBgmMgr.Get.Stop(true);

		gameObject.GetComponent<BoxCollider>().enabled = true;
		SetLabelData();
		gameObject.SetActiveRecursively(true);
		isLoading = true;

        if (SceneName != string.Empty)
            StartCoroutine(LoadScene(SceneName));
	}
	
	IEnumerator LoadScene(string SceneName)
	{
		AsyncOperation async = Application.LoadLevelAsync(SceneName);
		while(!async.isDone)
		{
			if(isLoading)
			{
				ChangeLoadingLabel();
			}
			yield return new WaitForSeconds(0.5f);
		}
		isLoading = false;
	}
}
