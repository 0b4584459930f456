// Plain stand-in for the NGUI UI library: buttons, check boxes, input, slider and the UI camera that delivers taps.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// Host side: a tap on go reaches its scripts as OnClick, unless the object is inactive or its collider is off.
	public static bool Click(GameObject go)
	{
		Collider c = go != null ? go.GetComponent<Collider>() : null;
		if (!NGUITools.GetActive(go) || (c != null && !c.enabled)) return false;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	void Awake() { if (tweenTarget == null) tweenTarget = gameObject; }
	// As in NGUI, a disabled button is one whose collider is off, so taps no longer reach it.
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return c != null ? c.enabled : enabled; }
		set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; else enabled = value; }
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonSound : MonoBehaviour { public AudioClip audioClip; }

public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	void OnClick() { if (enabled) isChecked = !isChecked; }

	void Set(bool state)
	{
		// A radio button stays on until another of its group is picked.
		if (mChecked == state || (!state && radioButtonRoot != null && !optionCanBeNone)) return;
		if (state && radioButtonRoot != null)
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.mChecked && cb.radioButtonRoot == radioButtonRoot) cb.Change(false);
		Change(state);
	}

	void Change(bool state)
	{
		mChecked = state;
		current = this;
		if (!string.IsNullOrEmpty(functionName))
			(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public int maxChars;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	string mText = "";
	void Awake() { if (label == null) label = GetComponentInChildren<UILabel>(); if (label != null) mText = label.text; }

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);
			if (label != null) label.text = mText;
		}
	}

	// Host side: the player pressed Enter.
	public void Submit()
	{
		if (!string.IsNullOrEmpty(functionName))
			(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
