using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Turns typed commands into the engine's input and frames, and prints what a player would see.
/// A named object is clicked or touched through the camera that shows it: the HUD camera for
/// objects on the HUD layer (15), otherwise the GUI camera once the GUI scene is loaded, otherwise
/// the main camera.
/// </summary>
public class Commands
{
	readonly TextWriter output;

	public Commands(TextWriter output)
	{
		this.output = output;
	}

	public void Run(string line)
	{
		string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
			return;
		try {
			switch (a[0]) {
				case "wait": EngineHost.Run(Num(a[1])); break;
				case "tap": Tap(); break;
				case "click": Click(Need(a[1])); break;
				case "touch": Touch(Need(a[1]), Num(a[2])); break;
				case "hold": Hold(a[1], true); EngineHost.Run(Num(a[2])); Hold(a[1], false); break;
				case "press": Hold(a[1], true); EngineHost.Frame(); Hold(a[1], false); break;
				case "tilt": EngineHost.SetAcceleration(new Vector3(Num(a[1]), Num(a[2]), Num(a[3]))); break;
				case "enter": Trigger(Need(a[1]), "OnTriggerEnter"); break;
				case "exit": Trigger(Need(a[1]), "OnTriggerExit"); break;
				case "hit": Hit(Need(a[1])); break;
				case "show": Show(); break;
				case "look": Look(a[1]); break;
				default: output.WriteLine("error: unknown command: " + line.Trim()); break;
			}
		} catch (IndexOutOfRangeException) {
			output.WriteLine("error: missing argument: " + line.Trim());
		} catch (FormatException) {
			output.WriteLine("error: bad number: " + line.Trim());
		} catch (ArgumentException e) {
			output.WriteLine("error: " + e.Message);
		}
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string F(float f)
	{
		return f.ToString("0.00", CultureInfo.InvariantCulture);
	}

	// Every live object: the active ones the engine finds, and the inactive ones below their roots.
	static List<GameObject> All()
	{
		List<Transform> roots = new List<Transform>();
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
			if (!roots.Contains(t.root))
				roots.Add(t.root);
		List<GameObject> all = new List<GameObject>();
		foreach (Transform root in roots)
			Collect(root, all);
		return all;
	}

	static void Collect(Transform t, List<GameObject> all)
	{
		all.Add(t.gameObject);
		for (int i = 0; i < t.childCount; i++)
			Collect(t.GetChild(i), all);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go != null)
			return go;
		foreach (GameObject g in All())
			if (g.name == name)
				return g;
		return null;
	}

	static GameObject Need(string name)
	{
		GameObject go = Find(name);
		if (go == null)
			throw new ArgumentException("no object named " + name);
		return go;
	}

	static Camera CameraFor(GameObject go)
	{
		if (go.layer == Scenes.HudLayer && GameObject.FindGameObjectWithTag("HUDMgrTag") != null)
			return HUDMgr.Inst.hudCamera;
		if (GameObject.FindGameObjectWithTag("GUIMgrTag") != null)
			return sGUIMgr.Inst.guiCamera;
		return Camera.main;
	}

	static Vector3 ScreenPoint(GameObject go)
	{
		Vector3 p = go.collider != null ? go.collider.bounds.center : go.transform.position;
		Camera cam = CameraFor(go);
		if (cam == null)
			throw new ArgumentException("no camera shows " + go.name);
		return cam.WorldToScreenPoint(p);
	}

	static void Tap()
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		EngineHost.SetTouches(new Touch(0, centre, TouchPhase.Began));
		EngineHost.Frame();
		EngineHost.SetTouches(new Touch(0, centre, TouchPhase.Ended));
		EngineHost.Frame();
		EngineHost.SetTouches();
	}

	static void Click(GameObject go)
	{
		Vector3 p = ScreenPoint(go);
		EngineHost.SetMouse(p, true);
		EngineHost.Frame();
		EngineHost.SetMouse(p, false);
		EngineHost.Frame();
	}

	static void Touch(GameObject go, float seconds)
	{
		Vector2 p = ScreenPoint(go);
		EngineHost.SetTouches(new Touch(0, p, TouchPhase.Began));
		EngineHost.Frame();
		EngineHost.SetTouches(new Touch(0, p, TouchPhase.Stationary));
		EngineHost.Run(seconds);
		EngineHost.SetTouches(new Touch(0, p, TouchPhase.Ended));
		EngineHost.Frame();
		EngineHost.SetTouches();
	}

	// A key name ("Space") holds that key; anything else is an input button ("Right_Button").
	static void Hold(string name, bool held)
	{
		KeyCode key;
		if (Enum.TryParse(name, out key))
			EngineHost.SetKey(key, held);
		else
			EngineHost.SetButton(name, held);
	}

	static Collider CartCollider()
	{
		if (GameMgr.Inst == null)
			throw new ArgumentException("no cart in this scene");
		return GameMgr.Inst.cartCollider;
	}

	// The messages the engine's physics sends when the cart passes into or out of a trigger.
	static void Trigger(GameObject go, string message)
	{
		Collider cart = CartCollider();
		if (go.collider == null)
			throw new ArgumentException(go.name + " has no collider");
		EngineHost.Send(go, message, cart);
		EngineHost.Send(cart.gameObject, message, go.collider);
	}

	// The messages the engine's physics sends when the cart hits a solid object.
	static void Hit(GameObject go)
	{
		Collider cart = CartCollider();
		Collider other = go.collider;
		if (other == null)
			throw new ArgumentException(go.name + " has no collider");
		Vector3 v = cart.rigidbody != null ? cart.rigidbody.velocity : Vector3.zero;
		Vector3 point = other.bounds.center;
		Vector3 normal = (cart.transform.position - point).normalized;
		EngineHost.Send(go, "OnCollisionEnter", new Collision(cart, v, new ContactPoint(other, cart, point, normal)));
		EngineHost.Send(cart.gameObject, "OnCollisionEnter", new Collision(other, -v, new ContactPoint(cart, other, point, -normal)));
	}

	// Status, screen, the texts a camera shows (GUIText is drawn on the screen itself), the cart.
	void Show()
	{
		GameMgr gm = GameMgr.Inst;
		output.WriteLine("status " + (gm != null ? gm.ActualGameStatus.ToString() : "none"));
		string screen = "none";
		if (GameObject.FindGameObjectWithTag("GUIMgrTag") != null) {
			sGUIMgr gui = sGUIMgr.Inst;
			if (gui.actualGUI != null && gui.guiCamera != null && gui.guiCamera.gameObject.activeInHierarchy)
				screen = gui.actualGUI.name;
		}
		output.WriteLine("screen " + screen);
		foreach (GameObject go in All()) {
			if (!go.activeInHierarchy)
				continue;
			TextMesh tm = go.GetComponent<TextMesh>();
			if (tm != null && (go.renderer == null || go.renderer.enabled) && Seen(go.transform.position))
				WriteText(go, tm.text);
			GUIText gt = go.GetComponent<GUIText>();
			if (gt != null && gt.enabled)
				WriteText(go, gt.text);
		}
		if (gm != null && gm.cart != null && gm.cart.activeInHierarchy) {
			Vector3 p = gm.cart.transform.position;
			float speed = gm.cart.rigidbody != null ? gm.cart.rigidbody.velocity.magnitude : 0f;
			output.WriteLine("cart " + F(p.x) + " " + F(p.y) + " " + F(p.z) + " speed " + F(speed));
		}
	}

	// Inside the view of an enabled camera on an active object.
	static bool Seen(Vector3 position)
	{
		foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera))) {
			if (!cam.enabled)
				continue;
			Vector3 p = cam.WorldToScreenPoint(position);
			if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
				return true;
		}
		return false;
	}

	// A language child of a translated text is named by its code, so the text is shown under its
	// parent's name.
	void WriteText(GameObject go, string text)
	{
		if (string.IsNullOrEmpty(text))
			return;
		Transform parent = go.transform.parent;
		string name = parent != null && parent.GetComponent<TextMeshTransl>() != null ? parent.name : go.name;
		output.WriteLine("text " + name + ": " + text.Replace("\n", "\\n"));
	}

	void Look(string name)
	{
		GameObject go = Find(name);
		output.WriteLine(name + " " + (go == null ? "missing" : go.activeInHierarchy ? "active" : "inactive"));
	}
}
