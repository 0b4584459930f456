using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine stand-in and the game's statics as they were at the first test.
public abstract class TestBase
{
	static Dictionary<FieldInfo, object> initial;
	// the collections that were empty at first, to be emptied again so that what a test added does not stay
	static HashSet<FieldInfo> emptyAtFirst = new HashSet<FieldInfo>();

	protected TestBase()
	{
		UnityHost.Reset();
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			HashSet<Type> types = new HashSet<Type>(typeof(Global).Assembly.GetTypes());
			types.UnionWith(typeof(WebMediator).Assembly.GetTypes());
			types.Add(typeof(Global).Assembly.GetType("Singleton`1").MakeGenericType(typeof(QPrefabMgr)));
			foreach (Type t in types)
			{
				if (t.ContainsGenericParameters || t.Namespace == "UnityEngine" || typeof(TestBase).IsAssignableFrom(t)) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsLiteral) continue;
					object v = f.GetValue(null);
					initial[f] = v;
					if (v is ICollection && ((ICollection)v).Count == 0 && !(v is Array)) emptyAtFirst.Add(f);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial)
		{
			object v = kv.Value;
			bool empty = emptyAtFirst.Contains(kv.Key);
			if (kv.Key.IsInitOnly) { if (empty && v is IList) ((IList)v).Clear(); else if (empty && v is IDictionary) ((IDictionary)v).Clear(); continue; }
			kv.Key.SetValue(null, empty ? Activator.CreateInstance(v.GetType()) : v);
		}
		UnityHost.LogToConsole = false;
	}

	// A scene object with the given components, optionally under a parent.
	protected static GameObject Make(string name, GameObject parent = null, params Type[] comps)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	protected static T Label<T>(string name, GameObject parent) where T : Component
	{
		return (T)Make(name, parent, typeof(T)).GetComponent(typeof(T));
	}

	// A button as the scene holds it: a collider, the given components, and a UIButtonMessage that calls function on target.
	protected static GameObject Button(string name, GameObject parent, GameObject target, string function, params Type[] comps)
	{
		GameObject go = Make(name, parent, typeof(BoxCollider));
		foreach (Type t in comps) go.AddComponent(t);
		UIButtonMessage msg = go.AddComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = function;
		return go;
	}

	// A returning user's Kakao sign-in (terms saved): the login answer, then the lobby.
	protected static void SignIn(string user)
	{
		KakaoSignIn.User = user + "|" + user + "|http://img/" + user;
		KakaoSignIn.Tokens = "tok|ref";
		DataSerializeMgr.SetBool("TermsAndConditions", true);
		KakaoManager.Get.Init();
	}

	// The shared message box as the scene holds it: under a "CommonPanel" tagged object, each button answering the box.
	protected static CommonMessageBox MessageBox(GameObject parent)
	{
		GameObject panel = Make("CommonPanel", parent);
		panel.tag = "CommonPanel";
		GameObject go = Make("CommonMessageBox", panel);
		GameObject mb = Make("MBMessageBox", go);
		Label<UILabel>("Message", mb);
		foreach (string b in new[] { "MBOkButton", "MBCancleButton", "OkButton" })
		{
			CommonMessageBoxBtn btn = Make(b, mb, typeof(CommonMessageBoxBtn)).GetComponent<CommonMessageBoxBtn>();
			btn.parentControl = go;
			btn.IsOk = b != "MBCancleButton";
		}
		Label<UILabel>("Message", Make("EmptyMessageBox", go));
		Label<UILabel>("Label", Make("Input", go)).transform.parent.gameObject.AddComponent<UIInput>();
		return go.AddComponent<CommonMessageBox>();
	}

	// The text of the box's layout (the button box or the button-less one) while it shows, else null.
	protected static string Shown(CommonMessageBox box)
	{
		return Shown(box, box.MsgType == CommonMessageBox.MessageType.Message_NON ? "EmptyMessageBox" : "MBMessageBox");
	}

	protected static string Shown(CommonMessageBox box, string layout)
	{
		Transform t = box.transform.FindChild(layout);
		return t.gameObject.activeInHierarchy ? t.FindChild("Message").GetComponent<UILabel>().text : null;
	}

	protected static void TapOk(CommonMessageBox box) { UICamera.Click(box.transform.FindChild("MBMessageBox/MBOkButton").gameObject); }

	// The lobby's store panel: kind tabs in one radio group, a grid per kind and the Buy button.
	protected static ItemShopPanel StorePanel(GameObject parent)
	{
		ItemShopPanel shop = Make("ItemShopPanel", parent, typeof(ItemShopPanel)).GetComponent<ItemShopPanel>();
		shop.myTabStore = Make("TabStore", shop.gameObject);
		foreach (string t in new[] { "CoreBuy", "CrystalBuy", "StarBuy" })
			Make(t, shop.myTabStore, typeof(UICheckbox)).GetComponent<UICheckbox>().radioButtonRoot = shop.myTabStore.transform;
		shop.CoreGrid = Make("CoreGrid", shop.gameObject);
		shop.CrystalGrid = Make("CrystalGrid", shop.gameObject);
		shop.StarGrid = Make("StarGrid", shop.gameObject);
		shop.BuyButton = Make("BuyButton", shop.gameObject, typeof(ItemShopBuyBtn));
		return shop;
	}

	protected static void NoExceptions()
	{
		Assert.Empty(UnityHost.Exceptions);
	}
}
