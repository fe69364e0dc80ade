using System.Xml;
using Translation;

/// <summary>
/// The texts of one language by key, with the title of that language and the list of all languages.
/// </summary>
public class TranslationTable
{
	Dict texts = new Dict();
	
	public Dict Languages { get; private set; }
	public string LangTitle { get; private set; }
	
	public TranslationTable(XmlElement lang, Dict languages)
	{
		Languages = languages;
		LangTitle = lang.GetAttribute("title");
		foreach (XmlElement text in lang.GetElementsByTagName("text"))
		{
			texts.Set(text.GetAttribute("key"), text.InnerText);
		}
	}
	
	/// <summary>
	/// A key missing from the data file gives the key itself.
	/// </summary>
	public string this[string key]
	{
		get { return texts.ContainsKey(key) ? texts.Get(key) : key; }
	}
}
