using UnityEngine;

/// <summary>
/// Small helpers the example's scenes build their objects with. Blank placeholders stand for art.
/// </summary>
public static class Kit
{
	/// <summary>A new object under parent (or at the root) at the given local position.</summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A child object holding a TextMesh (and the MeshRenderer that shows it).</summary>
	public static TextMesh Text(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<MeshRenderer>().material = Mat();
		TextMesh tm = go.AddComponent<TextMesh>();
		tm.font = Font();
		tm.text = text;
		return tm;
	}

	/// <summary>
	/// A TextMeshTransl with one TextMesh child per language of the translation table, each named by
	/// its language code; only the current language's child is active. key is the table entry it
	/// shows ("" when the code sets its text).
	/// </summary>
	public static TextMeshTransl Transl(string name, Transform parent, string key, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		TextMeshTransl tr = go.AddComponent<TextMeshTransl>();
		tr.fieldName = key;
		string[] langs = TranslationEngine.Instance.Trans.Languages.GetKeys();
		tr.items = new TextMeshTransl.Translatable[langs.Length];
		for (int i = 0; i < langs.Length; i++) {
			TextMesh tm = Text(langs[i], go.transform, "");
			tm.gameObject.SetActive(langs[i] == TranslationEngine.Instance.language);
			tr.items[i] = new TextMeshTransl.Translatable();
			tr.items[i].language = langs[i];
			tr.items[i].textMesh = tm;
		}
		return tr;
	}

	public static Material Mat(string name = "mat")
	{
		Material m = new Material();
		m.name = name;
		return m;
	}

	public static Texture2D Tex(string name = "tex")
	{
		Texture2D t = new Texture2D();
		t.name = name;
		return t;
	}

	public static Font Font()
	{
		Font f = new Font();
		f.name = "font";
		return f;
	}

	public static AudioClip Clip(string name, float length = 1f)
	{
		return new AudioClip(name, length);
	}

	public static AnimationClip Anim(string name, float length = 1f)
	{
		return new AnimationClip(name, length);
	}
}
