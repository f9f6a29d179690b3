// Small working replacement for NGUI (the UI library): widgets and the value widgets whose
// on-change callbacks run with `current` set to the widget, as NGUI runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget { }

/// <summary>Runs the callbacks that the scene bound to a widget, with the widget as current.</summary>
static class WidgetEvents
{
	public static void Run<T>(ref T current, T widget, List<Action> onChange) where T : class
	{
		T previous = current;
		current = widget;
		try { foreach (Action callback in onChange.ToArray()) callback(); }
		finally { current = previous; }
	}
}

public class UIProgressBar : UIWidget
{
	public static UIProgressBar current;
	public List<Action> onChange = new List<Action>();
	float barValue = 1;
	public float value
	{
		get { return barValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == barValue) return;
			barValue = v;
			WidgetEvents.Run(ref current, this, onChange);
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIToggle : UIWidget
{
	public static UIToggle current;
	public List<Action> onChange = new List<Action>();
	bool isChecked;
	public bool value
	{
		get { return isChecked; }
		set
		{
			if (value == isChecked) return;
			isChecked = value;
			WidgetEvents.Run(ref current, this, onChange);
		}
	}
}

public class UIPopupList : UIWidget
{
	public static UIPopupList current;
	public List<Action> onChange = new List<Action>();
	public List<string> items = new List<string>();
	string selection;
	public string value
	{
		get { return selection; }
		set
		{
			if (value == selection) return;
			selection = value;
			WidgetEvents.Run(ref current, this, onChange);
		}
	}
}
