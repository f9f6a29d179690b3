// The host's part: starts the game on a simulated clock and carries out the user's actions, as a
// touch screen, keys and the racing physics would give them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
	public static class Host
	{
		public const float Step = 1f / 30;
		/// <summary>A finger's taps are this far apart: what the game refreshes 0.2 s after a tap is in place for the next.</summary>
		const double TapGap = 0.25;
		static double clock, lastTap = double.MinValue;
		static Dictionary<FieldInfo, object> statics;

		/// <summary>
		/// Starts the game as a fresh process would: the game's statics as at launch, the save read
		/// anew, the scene "Loading" loaded. The device and the save's folder are the host's settings.
		/// </summary>
		public static void Start(string saveFolder = null)
		{
			RestoreStatics();
			Engine.Reset();
			if (saveFolder != null) Application.persistentDataPath = saveFolder;
			ES2.Reload();
			Scenes.Register();
			Engine.LoadLevel("Loading");
			Engine.Frame(Step);
		}

		static void RestoreStatics()
		{
			Func<object, object> copy = v => v is Array a ? a.Clone() : v;
			if (statics == null)
				statics = new[] { typeof(CarsArray).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
					.Where(t => !t.ContainsGenericParameters && t != typeof(SystemInfo) && t != typeof(Application) && t != typeof(Engine))
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly)
					.ToDictionary(f => f, f => copy(f.GetValue(null)));
			foreach (var pair in statics) pair.Key.SetValue(null, copy(pair.Value));
		}

		public static void Wait(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / Step)); i > 0 && !Engine.QuitRequested; i--) { Engine.Frame(Step); clock += Step; }
		}

		/// <summary>The button that the game disables or hides for a method, or null where it never does.</summary>
		static Object Button(Component c, string method)
		{
			bool left = method == "viewPreviewsCar", right = method == "viewNextCar";
			Match upgrade = Regex.Match(method, "^upgrade(Engine|Turbo|Brakes|Gearbox)With(Money|Stars)$");
			switch (c)
			{
				case carDealerCars d: return left ? d.LeftCollider : right ? d.RightCollider : null;
				case CarsArray a: return left ? a.LeftCollider : right ? a.RightCollider : null;
				case garageShop g: return upgrade.Success ? (Object)typeof(garageShop).GetField("C" + upgrade.Groups[2].Value.ToLower() + upgrade.Groups[1].Value).GetValue(g) : null;
				case bodyStyles b: return method == "prevBody" ? b.leftArrow : method == "nextBody" ? b.rightArrow : null;
				case makevisible v: return method == "makeVisible" ? v.GetComponent<Collider>() : null;
				case startRace r: return method == "startScene" ? r.GetComponent<everyTrackCarrer>().buttonCollider : null;
				case cameraPathManager p: return method == "skipPath" ? p.skipColl1 : null;
				case payForRefill f: return method == "addOneStar" ? f.Slot1 : method == "addMaxStars" ? f.SlotMax : null;
			}
			return null;
		}

		/// <summary>NGUI gives a touch only to an active object with an enabled collider.</summary>
		static bool CanTouch(Object button)
		{
			if (button is Collider collider) return collider.enabled && collider.gameObject.activeInHierarchy;
			return !(button is GameObject go) || go.activeInHierarchy;
		}

		/// <summary>
		/// An NGUI button on an active object calls its bound method, with the typed argument if it
		/// takes one, while the button can take a touch.
		/// </summary>
		public static string Tap(string objectName, string method, string argument = null)
		{
			if (clock < lastTap + TapGap) Wait((float)(lastTap + TapGap - clock));
			lastTap = clock;
			GameObject go = GameObject.Find(objectName);
			if (go == null) return "no active object '" + objectName + "'";
			foreach (Component c in go.GetComponents<Component>())
			{
				MethodInfo m = c.GetType().GetMethods().FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == (argument == null ? 0 : 1));
				if (m == null) continue;
				if (!CanTouch(Button(c, method))) return "'" + objectName + "' " + method + ": the button is disabled";
				object[] args = argument == null ? new object[0] : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
				try { m.Invoke(m.IsStatic ? null : c, args); }
				catch (TargetInvocationException e) { Engine.Errors.Add(e.InnerException); return e.InnerException.GetType().Name + ": " + e.InnerException.Message; }
				Wait(Step);
				return null;
			}
			return "'" + objectName + "' has no method '" + method + "'";
		}

		static T Player<T>() where T : class
		{
			GameObject car = GameObject.FindGameObjectWithTag("Player");
			return car == null ? null : car.GetComponent<T>();
		}

		/// <summary>
		/// The text of every active label, the dashboard's text included, then what else the player
		/// sees: the alerts and panels faded in, the fuel, the pause and the track screen's lock or stars.
		/// </summary>
		public static string Show()
		{
			StringBuilder text = new StringBuilder("[" + Engine.LoadedScene + "]");
			foreach (UILabel label in Object.FindObjectsOfType<UILabel>().Where(l => l.text != ""))
				text.Append("\n  " + label.name + ": " + label.text.Replace("\n", " | "));
			foreach (TextMesh mesh in Object.FindObjectsOfType<TextMesh>().Where(m => m.text != ""))
				text.Append("\n  " + mesh.name + ": " + mesh.text);
			string[] shown = Object.FindObjectsOfType<TweenAlpha>().Where(t => t.GetComponent<UIWidget>() != null && t.value > 0).Select(t => t.name).ToArray();
			if (shown.Length > 0) text.Append("\n  shown: " + string.Join(", ", shown));
			foreach (EnergyBar bar in Object.FindObjectsOfType<EnergyBar>())
				text.Append("\n  fuel: " + bar.valueCurrent + "/5");
			if (Time.timeScale == 0) text.Append("\n  paused");
			foreach (everyTrackCarrer track in Object.FindObjectsOfType<everyTrackCarrer>())
			{
				string[] marks = new[] { track.lacat, track.Stars, track.Stars1, track.Stars2 }.Where(g => g.activeSelf).Select(g => g.name).ToArray();
				text.Append("\n  " + track.name + ": " + (marks.Length > 0 ? string.Join(", ", marks) : "-"));
			}
			return text.ToString();
		}

		/// <summary>Carries out one action; returns what it prints, or null.</summary>
		public static string Run(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return null;
			CultureInfo inv = CultureInfo.InvariantCulture;
			switch (words[0])
			{
				case "key":
					Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
					Wait(Step);
					return null;
				case "tap":
					return words.Length < 3 ? "tap <object> <method> [argument]" : Tap(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				case "swipe":
					EasyTouch.RaiseSwipe(Enum.Parse<EasyTouch.SwipeType>(words[1]));
					Wait(Step);
					return null;
				case "drive":
					IRDSCarControllInput input = Player<IRDSCarControllInput>();
					if (input == null) return "no car to drive";
					input.speed = float.Parse(words[1], inv);
					input.rpm = float.Parse(words[2], inv);
					Wait(Step);
					return null;
				case "finish":
					IRDSCarControllerAI ai = Player<IRDSCarControllerAI>();
					if (ai == null) return "no race to finish";
					ai.racePosition = int.Parse(words[1], inv);
					ai.endRace = true;
					Wait(Step);
					return null;
				case "wait":
					Wait(float.Parse(words[1], inv));
					return null;
				case "show":
					return Show();
			}
			return "unknown action '" + words[0] + "': key, tap, swipe, drive, finish, wait, show";
		}
	}
}
