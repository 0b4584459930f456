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

	protected TestBase()
	{
		UnityHost.Reset();
		UnityHost.LogToConsole = false;
		Assembly game = typeof(Global).Assembly;
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			List<Type> types = new List<Type>(game.GetTypes());
			types.Add(game.GetType("Singleton`1").MakeGenericType(typeof(QPrefabMgr)));
			foreach (Type t in types)
			{
				if (t.ContainsGenericParameters || typeof(TestBase).IsAssignableFrom(t)) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial)
		{
			object v = kv.Value;
			// an empty collection is given back as a new empty one, so what a test added does not stay
			if (v is ICollection && ((ICollection)v).Count == 0 && !(v is Array)) v = Activator.CreateInstance(v.GetType());
			kv.Key.SetValue(null, v);
		}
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

	protected static void NoExceptions()
	{
		Assert.Empty(UnityHost.Exceptions);
	}
}
