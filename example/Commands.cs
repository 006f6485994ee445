// The typed commands: wait, click, press, move, release, show, pause, resume, quit (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	public static bool Quit;

	/// <summary>
	/// Splits the trimmed line on spaces and drops empty entries, so "  click   Play " gives w =
	/// ["click", "Play"]. Blank lines and lines starting with # do nothing. Only the cases that
	/// break reach the Engine.Step at the end; wait, quit and unknown commands return before it.
	/// </summary>
	public static void Execute(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		// arg is the rest of the line after the command word, with its inner spaces kept, so "show
		// UI Root/Camera" passes "UI Root/Camera" whole, while w[1] would be only "UI".
		string arg = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0]) {
		case "wait":
			// float.Parse throws on an empty or non-numeric argument, so a bare "wait" fails here
			// rather than printing a message.
			Engine.Run(F(arg));
			return;
		case "click":
			Click(arg);
			break;
		case "press":
			// press takes the name from w[1], so unlike click and show the name cannot contain
			// spaces. A position is used only when both w[2] and w[3] are present; with just one
			// number the object's own screen point from ScreenPos is used.
			GameObject go = Find(w.Length > 1 ? w[1] : "");
			if (go == null)
				Console.WriteLine("no such object");
			else if (!Disabled(go))
				Touch(UICamera.Press(go, w.Length > 3 ? new Vector2(F(w[2]), F(w[3])) : ScreenPos(go)));
			break;
		case "move":
			// With fewer than two numbers, the && short-circuits: UICamera.Move is never called
			// and Touch receives false.
			Touch(w.Length > 2 && UICamera.Move(new Vector2(F(w[1]), F(w[2]))));
			break;
		case "release":
			Touch(UICamera.Release());
			break;
		case "show":
			if (arg.Length == 0)
				ShowAll();
			else
				ShowOne(arg);
			break;
		case "pause":
		case "resume":
			// Both words share one case; the flag sent is true only for "pause".
			Engine.SendToAll("OnApplicationPause", w[0] == "pause");
			break;
		case "quit":
			Engine.SendToAll("OnApplicationQuit");
			Quit = true;
			return;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			return;
		}
		Engine.Step();
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Scene objects are tried first; GUI and then NativeDialog are asked only when Find returns
	/// null, and "no such object" is printed only when both report no match.
	/// </summary>
	static void Click(string name)
	{
		GameObject go = Find(name);
		if (go != null) {
			if (!Disabled(go))
				Touch(UICamera.Click(go));
		} else if (!GUI.Click(name) && !NativeDialog.Click(name))
			Console.WriteLine("no such object");
	}

	// A touch fails when the UI camera is off (UserInterface blocks input while it animates) or nothing is held.
	static void Touch(bool done)
	{
		if (done)
			return;
		UICamera cam = UnityEngine.Object.FindObjectOfType<UICamera>();
		Console.WriteLine(cam != null && cam.enabled ? "nothing is pressed" : "touch dropped: the UI camera is disabled");
	}

	// NGUI turns a disabled button's collider off, so a touch passes it by: no press, no click.
	static bool Disabled(GameObject go)
	{
		// An object without a UIButton counts as enabled, so plain colliders are always touched.
		UIButton button = go.GetComponent<UIButton>();
		if (button == null || button.isEnabled)
			return false;
		Console.WriteLine("touch dropped: the button is disabled");
		return true;
	}

	// The active object of that name, or whose path ends with it ("element01/BannerButton", "UI Root/Camera").
	public static GameObject Find(string name)
	{
		// Putting "/" in front of both the path and the name makes only whole path segments match:
		// "Camera" matches "UI Root/Camera" but not "UI Root/MainCamera". The first match in
		// Engine.Objects order wins; destroyed (null) and inactive objects are skipped.
		return Engine.Objects.FirstOrDefault(o => o != null && o.activeInHierarchy && ("/" + Path(o)).EndsWith("/" + name));
	}

	static string Path(GameObject go)
	{
		// Recurses up to the root, so a child's path is its parent's path plus "/" and its own
		// name.
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static Vector2 ScreenPos(GameObject go)
	{
		// If no camera renders the object's layer and there is no main camera, the result is (0,
		// 0). The cast to Vector2 drops the depth component.
		Camera cam = NGUITools.FindCameraForLayer(go.layer) ?? Camera.main;
		return cam != null ? (Vector2)cam.WorldToScreenPoint(go.transform.position) : Vector2.zero;
	}

	static string V(Vector3 v, string f)
	{
		return "(" + N(v.x, f) + ", " + N(v.y, f) + ", " + N(v.z, f) + ")";
	}

	static string N(float x, string f)
	{
		string s = x.ToString(f, CultureInfo.InvariantCulture);
		// Hides the sign of values that round to zero: -0.001 with "0.00" formats as "-0.00", and
		// trimming '-', '0' and '.' leaves nothing, so "0.00" is returned. "-0.50" keeps its sign
		// because "5" remains.
		return s.StartsWith("-") && s.Trim('-', '0', '.').Length == 0 ? s.Substring(1) : s;
	}

	static void ShowAll()
	{
		// Only root objects start a walk; Show reaches their children itself.
		foreach (GameObject go in Engine.Objects.Where(o => o != null && o.transform.parent == null).ToList())
			Show(go.transform, 0);
		foreach (string label in GUI.Labels)
			Console.WriteLine("GUI button: " + label);
		NativeDialog d = NativeDialog.Current;
		if (d != null)
			Console.WriteLine("Dialog: " + d.title + " - " + d.message + " [" + d.yesLabel + "] [" + d.noLabel + "]");
	}

	static void Show(Transform t, int depth)
	{
		// An inactive object hides its whole subtree, even children that are active themselves.
		if (!t.gameObject.activeSelf)
			return;
		// Indented by the shown objects above it.
		string s = Describe(t.gameObject);
		if (s != null)
			Console.WriteLine(new string(' ', 2 * depth) + t.name + s);
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), s != null ? depth + 1 : depth);
	}

	static string Describe(GameObject go)
	{
		string s = "";
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			s += " \"" + label.text + "\"";
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			s += " sprite=" + sprite.spriteName;
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null && texture.mainTexture != null)
			s += " texture=" + texture.mainTexture.name;
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null)
			s += toggle.value ? " [on]" : " [off]";
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null)
			s += " progress=" + bar.value.ToString("0.00", CultureInfo.InvariantCulture);
		UIButton button = go.GetComponent<UIButton>();
		if (button != null)
			s += button.isEnabled ? " [button]" : " [button disabled]";
		UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
		if (text != null)
			s += " \"" + text.text + "\"";
		// null tells Show to skip the line. A bare UIWidget gives "" rather than null, so it still
		// prints its name.
		return s.Length > 0 || go.GetComponent<UIWidget>() != null ? s : null;
	}

	static void ShowOne(string name)
	{
		GameObject go = Find(name);
		if (go == null) {
			Console.WriteLine("no such object");
			return;
		}
		// The screen point is printed rounded to whole pixels, while position and rotation keep
		// two and one decimals.
		Vector2 screen = ScreenPos(go);
		string s = Path(go) + " position " + V(go.transform.position, "0.00") + " rotation " + V(go.transform.eulerAngles, "0.0")
			+ " screen (" + N(screen.x, "0") + ", " + N(screen.y, "0") + ")";
		// Scale is printed only when it differs from (1, 1, 1).
		if (go.transform.localScale != Vector3.one)
			s += " scale " + V(go.transform.localScale, "0.00");
		CarController car = go.GetComponent<CarController>();
		if (car != null)
			s += " speed " + N(car.speed, "0.00");
		Console.WriteLine(s);
		// The second line lists every component's type name, then the same component details that
		// show prints in the tree.
		Console.WriteLine("  " + string.Join(" ", go.GetComponents<Component>().Select(Effect)) + Describe(go));
	}

	// A component's name, with what the effects change: a widget's or panel's alpha, a flare's brightness.
	static string Effect(Component c)
	{
		// Components that are neither a widget nor a panel default to 1, so " alpha" appears only
		// for a widget or panel whose alpha is not exactly 1.
		float alpha = c is UIWidget ? ((UIWidget)c).alpha : c is UIPanel ? ((UIPanel)c).alpha : 1f;
		string s = c.GetType().Name;
		if (alpha != 1f)
			s += " alpha " + N(alpha, "0.00");
		if (c is LensFlare)
			s += " brightness " + N(((LensFlare)c).brightness, "0.00");
		return s;
	}
}
