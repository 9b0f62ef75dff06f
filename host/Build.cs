// Small helpers the scene builders use to make objects and set fields.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	// A new scene object, or a child of parent.
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		if (!active)
			go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static Text Text(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Add<Text>(Obj(name, parent, active));
		t.text = text;
		return t;
	}

	public static Image Image(string name, GameObject parent, bool active = true)
	{
		return Add<Image>(Obj(name, parent, active));
	}

	public static Button Button(string name, GameObject parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Add<Image>(go);
		return Add<Button>(go);
	}

	// Sets a field (public or private, own or inherited) by reflection.
	public static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
		throw new ArgumentException(target.GetType().Name + " has no field " + field);
	}

	public static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] a = new T[count];
		for (int i = 0; i < count; i++)
			a[i] = make(i);
		return a;
	}
}
