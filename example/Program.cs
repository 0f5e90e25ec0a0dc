// The example does the host's part: it loads scene 0, keeps PlayerPrefs in a file (the first
// argument, playerprefs.txt by default) and turns typed commands into the player's taps and tilts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		// Invariant culture makes float.Parse, System.Convert.ChangeType and number formatting use
		// a dot, so "wait 0.5" reads the same on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.Open (args.Length > 0 ? args [0] : "playerprefs.txt");
		Engine.Load (0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			// Splits at the first space only: "Bus0.SetActive 1" gives the command and "1"; arg is
			// null when nothing follows.
			string[] words = line.Trim ().Split (' ', 2);
			string arg = words.Length > 1 ? words [1].Trim () : null;
			try {
				if (words [0] == "quit") {
					break;
				} else if (words [0] == "wait") {
					// Runs whole frames at 60 a second, so "wait 0.5" runs 30 of them.
					Engine.Run (float.Parse (arg));
				} else if (words [0] == "tilt") {
					Input.acceleration = new Vector3 (float.Parse (arg), 0, 0);
				} else if (words [0] == "show") {
					foreach (GameObject o in arg == null ? Engine.Roots () : new[] { Find (arg) }) {
						Show (o, "");
					}
				} else if (words [0] == "prefs") {
					Console.WriteLine (PlayerPrefs.Show ());
				} else if (words [0] != "") {
					// One frame after the call lets its effects land: Start for behaviours it
					// activated, and a level it asked to load.
					Call (words [0], arg);
					Engine.Frame ();
				}
			} catch (Exception e) {
				// Reflection wraps a called method's exception, so the inner message is shown; a
				// bad number or name also lands here and the loop goes on.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static GameObject Find (string name)
	{
		GameObject o = Engine.Object (name);
		if (o == null) {
			throw new ArgumentException ("no object " + name + " in this scene");
		}
		return o;
	}

	// <Object>.<Method> [arg]: a public method of a behaviour on the object, or of the object
	// itself (SetActive 1), as a button's event calls it.
	static void Call (string command, string arg)
	{
		int dot = command.IndexOf ('.');
		if (dot < 0) {
			throw new ArgumentException ("unknown command " + command);
		}
		GameObject o = Find (command.Substring (0, dot));
		string name = command.Substring (dot + 1);
		int count = arg == null ? 0 : 1;
		// Behaviours are tried in component order before the GameObject itself, so the first one
		// with a matching public method wins.
		foreach (object target in o.GetComponents<MonoBehaviour> ().Append<object> (o)) {
			// Matches name and parameter count only: an argument picks a one-parameter method, no
			// argument a parameterless one.
			MethodInfo m = target.GetType ().GetMethods ().FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == count);
			if (m != null) {
				m.Invoke (target, count == 0 ? null : new[] { Convert (arg, m.GetParameters () [0].ParameterType) });
				return;
			}
		}
		throw new ArgumentException ("no method " + name + " with " + count + " argument(s) on " + o.name);
	}

	static object Convert (string arg, Type type)
	{
		if (type == typeof (GameObject)) {
			return Find (arg);
		}
		if (type == typeof (bool)) {
			// Any text but "0" is true: "SetActive 0" hides, "SetActive 1" shows.
			return arg != "0";
		}
		return System.Convert.ChangeType (arg, type);
	}

	static void Show (GameObject o, string indent)
	{
		string s = indent + o.name + (o.activeSelf ? "" : " (hidden)") + (o.tag == "Untagged" ? "" : " tag=" + o.tag) + " at " + o.transform.position;
		Text text = o.GetComponent<Text> ();
		Image image = o.GetComponent<Image> ();
		Rigidbody body = o.GetComponent<Rigidbody> ();
		NavMeshAgent agent = o.GetComponent<NavMeshAgent> ();
		if (text != null) {
			s += " text=\"" + text.text + "\"";
		}
		if (image != null) {
			s += " fill=" + image.fillAmount.ToString ("0.00") + (image.enabled ? "" : " (image off)");
		}
		foreach (AudioSource a in o.GetComponents<AudioSource> ()) {
			s += " audio=" + (a.clip == null ? "none" : a.clip.name) + (a.isPlaying ? " playing" : "") + " one-shots=" + a.oneShots;
		}
		if (body != null) {
			s += " speed=" + body.velocity.magnitude.ToString ("0.0") + " heading=" + o.transform.eulerAngles.y.ToString ("0");
		}
		if (agent != null) {
			s += " agent speed=" + agent.speed;
		}
		Console.WriteLine (s);
		// Children follow, indented two more spaces per level.
		for (int i = 0; i < o.transform.childCount; i++) {
			Show (o.transform.GetChild (i).gameObject, indent + "  ");
		}
	}
}
