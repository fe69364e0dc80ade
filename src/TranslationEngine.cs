using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Translation;

/// <summary>
/// Loads every language of the game's data file on first use and keeps the current one, which is
/// saved in the prefs when changed.
/// </summary>
public class TranslationEngine
{
	const string fileName = "Translations.xml";
	const string prefsKey = "Language";
	static TranslationEngine instance;
	
	public string defaultLanguage = "en-US";
	public string language;
	
	Dict languages = new Dict();
	Dictionary<string, TranslationTable> tables = new Dictionary<string, TranslationTable>();
	
	public static TranslationEngine Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TranslationEngine();
			}
			return instance;
		}
	}
	
	public TranslationTable Trans
	{
		get { return tables[language]; }
	}
	
	/// <summary>
	/// The language saved earlier comes first, then the system's one, then the default.
	/// </summary>
	TranslationEngine()
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(FileHelper.GetPath(fileName));
		foreach (XmlElement lang in doc.GetElementsByTagName("language"))
		{
			languages.Set(lang.GetAttribute("code"), lang.GetAttribute("title"));
			tables[lang.GetAttribute("code")] = new TranslationTable(lang, languages);
		}
		
		language = PlayerPrefs.GetString(prefsKey);
		if (!tables.ContainsKey(language))
		{
			language = ContextHelper.GetContextLanguage();
		}
		if (!tables.ContainsKey(language))
		{
			language = defaultLanguage;
		}
	}
	
	/// <summary>
	/// Moves to the next language of the file, wrapping round, saves it and translates every
	/// translatable component of the loaded scenes.
	/// </summary>
	public void SelectNextLanguage()
	{
		string[] codes = languages.GetKeys();
		language = codes[(System.Array.IndexOf(codes, language) + 1) % codes.Length];
		PlayerPrefs.SetString(prefsKey, language);
		PlayerPrefs.Save();
		
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			if (behaviour is ITranslatable)
			{
				(behaviour as ITranslatable).Translate();
			}
		}
	}
}
