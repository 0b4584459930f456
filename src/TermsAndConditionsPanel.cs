/*
 * Terms panel. Open registers Checkbox0 and Checkbox1 once, and each check event copies that box's
 * state. When every registered box is checked, Close records acceptance, hides the panel and
 * connects to the server. OnEventClose instead asks for confirmation and quits the application on
 * OK.
 */
using UnityEngine;
using System.Collections.Generic;

public class TermsAndConditionsPanel : MonoBehaviour {
	
	private bool _init = false;
	private Dictionary<string, UICheckbox> CheckBoxDic = new Dictionary<string, UICheckbox>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void init()
	{
		if(_init)
			return;
		
		int checkNum = 2;
		
		for(int i = 0; i < checkNum; i++)
		{
			string checkName = string.Format("Checkbox{0}", i.ToString());
			// Add would throw on a duplicate key; the _init flag stops a second registration until
			// Close clears both.
			CheckBoxDic.Add(checkName, transform.FindChild(checkName).GetComponent<UICheckbox>());
		}
		
		_init = true;		
	}
	
	public void Open()
	{
		init();
		NGUITools.SetActive(gameObject, true);
	}
	
	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
		
		DataSerializeMgr.SetBool("TermsAndConditions", true);
		
		KakaoManager.Get.ConnectServer();
		
		CheckBoxDic.Clear();
		_init = false;
	}
	
	void OnEventCheck(GameObject target)
	{
		if(CheckBoxDic.ContainsKey(target.name))
		{ 
			CheckBoxDic[target.name].isChecked = target.GetComponent<UICheckbox>().isChecked;
		}
		
		if(IsAllChecked())
		{
			Close();
		}
	}
	
	private bool IsAllChecked()
	{
		int checkedCount = 0;
		
		foreach(UICheckbox checkbox in CheckBoxDic.Values)
		{
			if(checkbox.isChecked)
			{
				checkedCount++;
			}
		}
		
		// With an empty dictionary, as before Open, this compares 0 == 0 and returns true.
		return CheckBoxDic.Count == checkedCount;
	}
	
	void OnEventClose()
	{
		GameObject obj = Global.UtilFunction.GetChild_AtLogin("CommonMessageBox");
		
		if(null != obj)
		{
			CommonMessageBox messageBox = obj.GetComponent<CommonMessageBox>();
			
			QDataMessage data = QGameDataMgr.Get.FindMessage(36);
			
			if(null != data)
			{
				messageBox.SendMsg(data.Context, CommonMessageBox.MessageType.Message_OK_NO, RecvMsg);
			}
		}
	}
	
	void RecvMsg(bool isOk)
	{
		if(isOk)
		{
			Application.Quit();
		}
	}
}
