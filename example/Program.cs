using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Loads the scene named by the first argument (Splash by default), then runs one command a line
	/// from standard input and prints what the screen shows after it.
	/// </summary>
	public static class Program
	{
		static int logShown;

		public static void Main(string[] args)
		{
			// The server stand-in runs in this process unless HTTP_PROXY names one already running.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("HTTP_PROXY")))
				System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + new StubServer.Server().Start());
			Scenes.RegisterAll();
			Application.LoadLevel(args.Length > 0 ? args[0] : "Splash");
			Frames(10);
			Print();
			string line;
			while ((line = Console.ReadLine()) != null) {
				var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				Console.WriteLine("> " + line);
				if (w[0] == "quit") break;
				try { Run(w); } catch (Exception e) { Console.WriteLine("! " + e.Message); }
				Frames(3);
				Print();
			}
		}

		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static void Frames(int n) { for (int i = 0; i < n; i++) EngineHost.Step(); }

		public static void Run(string[] w)
		{
			var input = GameObject.Find("GameInput");
			// The touch position, for the commands that have one.
			Vector2 At() { return new Vector2(F(w[1]), F(w[2])); }
			switch (w[0]) {
			case "tap":
				// A touch that hits no UI object goes to the fall-through object, and to the gestures.
				if (UICamera.fallThrough != null) UIHost.Click(null);
				else if (input != null) {
					input.SendMessage("OnFingerDown", new FingerDownEvent { Position = At() });
					input.SendMessage("OnTap", new TapGesture { StartPosition = At() });
					input.SendMessage("OnFingerUp", new FingerUpEvent { Position = At() });
				}
				break;
			case "swipe":
				input?.SendMessage("OnSwipe", new SwipeGesture { StartPosition = At(), Move = new Vector2(F(w[3]), F(w[4])) });
				break;
			case "pinch":
				input?.SendMessage("OnPinch", new PinchGesture { StartPosition = At(), Delta = F(w[3]) });
				break;
			case "hold":
				EngineHost.SetButton("Skip", true);
				EngineHost.Step();
				EngineHost.SetButton("Skip", false);
				break;
			case "click":
				var name = string.Join(" ", w.Skip(1));
				// By object name or path end, else by the caption of a shown button (dialog buttons share one name).
				var target = Objects().LastOrDefault(o => Named(o, name) && Active(o)) ?? Objects().LastOrDefault(o => Shown(o) && IsButton(o) && Caption(o) == "(" + name + ")");
				if (!UIHost.Click(target)) Console.WriteLine("! nothing to click: " + name);
				break;
			case "drag":
				name = string.Join(" ", w.Skip(1).SkipLast(2));
				target = Objects().LastOrDefault(o => Named(o, name) && Shown(o));
				if (target == null) Console.WriteLine("! nothing to drag: " + name);
				else UIHost.Drag(target, new Vector2(F(w[^2]), F(w[^1])));
				break;
			case "type":
				// The keyboard types into the input field last touched.
				if (UIInput.selection != null) UIInput.selection.value += string.Join(" ", w.Skip(1));
				else Console.WriteLine("! no input field touched");
				break;
			case "wait":
				EngineHost.StepSeconds(F(w[1]));
				break;
			case "pause":
				EngineHost.SendMessageToAll("OnApplicationPause", true);
				EngineHost.SendMessageToAll("OnApplicationFocus", false);
				break;
			case "resume":
				EngineHost.SendMessageToAll("OnApplicationFocus", true);
				EngineHost.SendMessageToAll("OnApplicationPause", false);
				break;
			default:
				Console.WriteLine("! commands (screen pixels, origin bottom-left): tap X Y, swipe X Y DX DY, pinch X Y AMOUNT, hold, click NAME|PATH|CAPTION, drag NAME|PATH DX DY, type TEXT, wait SECONDS, pause, resume, quit");
				break;
			}
		}

		// Every object of the engine, in creation order.
		public static GameObject[] Objects()
		{
			var list = (IEnumerable)typeof(EngineHost).GetField("objects", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			return list.Cast<GameObject>().ToArray();
		}

		public static bool Active(GameObject go)
		{
			return (bool)typeof(GameObject).GetProperty("Active", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(go);
		}

		static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

		// The object's name, or the end of its path such as Row2/BuyButton.
		static bool Named(GameObject go, string name) { return go.name == name || Path(go.transform).EndsWith("/" + name); }

		static bool IsButton(GameObject go) { return go != null && (go.GetComponent<UIButton>() != null || go.GetComponent<UnityEngine.UI.Button>() != null); }

		// Shown: active, not faded out (its own and its parents' UI alpha), and on the 1280x720 screen (UI objects in
		// pixels from their UI root, the others in world units of 100 pixels).
		public static bool Shown(GameObject go)
		{
			if (!Active(go)) return false;
			Transform root = null;
			for (var t = go.transform; t != null; t = t.parent) {
				var r = t.GetComponent<UIRect>();
				if (r != null && r.alpha <= 0.01f) return false;
				if (t.GetComponent<UIRoot>() != null) root = t;
			}
			var p = root != null ? go.transform.position - root.position : go.transform.position * Utility.PixelsToUnits;
			// A scroll view's panel clips a fixed area; only what it holds moves.
			if (go.GetComponent<UIScrollView>() != null) p -= go.transform.localPosition;
			return Mathf.Abs(p.x) <= 660f && Mathf.Abs(p.y) <= 380f;
		}

		public static string Text(GameObject go)
		{
			var mesh = go.GetComponent<TextMesh>();
			if (mesh != null) return go.renderer != null && go.renderer.enabled ? mesh.text : null;
			return go.GetComponent<UILabel>()?.text ?? go.GetComponent<UnityEngine.UI.Text>()?.text;
		}

		// A button's labels, and [image] when it shows a texture.
		public static string Caption(GameObject b)
		{
			var parts = b.transform.GetComponentsInChildren<UILabel>().Select(l => l.text).Concat(b.transform.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text)).Where(l => !string.IsNullOrEmpty(l) && l != b.name).Select(l => l.Replace("\r", "").Replace("\n", " "));
			if (b.transform.GetComponentsInChildren<UITexture>().Any(t => t.gameObject != b && t.mainTexture != null)) parts = parts.Append("[image]");
			return parts.Any() ? "(" + string.Join(" | ", parts) + ")" : "";
		}

		// The active texts (text meshes of the message window and choices, NGUI labels, uGUI texts) by their path, then the
		// active buttons with their captions, then the new log lines. Characters still fading in are left out.
		public static void Print()
		{
			Console.WriteLine("[" + Application.loadedLevelName + "] t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
			var active = Objects().Where(Shown).ToList();
			foreach (var go in active) {
				var parent = go.transform.parent?.gameObject;
				var text = Text(go);
				if (!string.IsNullOrEmpty(text) && !IsButton(parent) && parent?.GetComponent<Controller.MessageLinesController>() == null)
					Console.WriteLine("  " + Path(go.transform) + ": " + text.Replace("\r", "").Replace("\n", "\\n"));
			}
			foreach (var s in active.Select(go => go.GetComponent<UISlider>()).Where(s => s != null))
				Console.WriteLine("  " + Path(s.transform) + ": " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
			foreach (var s in active.Select(go => go.GetComponent<uLUUI.uLUUIScrollSnap>()).Where(s => s != null))
				Console.WriteLine("  " + Path(s.transform) + ": page " + s.CurrentPage);
			var buttons = active.Where(IsButton).Select(b => b.name + Caption(b));
			Console.WriteLine("  buttons: " + string.Join(", ", buttons));
			for (; logShown < EngineHost.Log.Count; logShown++) Console.WriteLine("  log: " + EngineHost.Log[logShown].Split('\n')[0]);
		}
	}
}
