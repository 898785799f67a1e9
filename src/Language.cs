using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Text of a key in the player's language, from the Language table in Resources. "YUYANNAGE" of "ZH" is Chinese,
/// anything else English; when it is missing it is set from the device language.
/// </summary>
public static class Language
{
	private static Dictionary<string, XmlElement> table;

	public static string Get(string key)
	{
		if (!PlayerPrefs.HasKey("YUYANNAGE"))
		{
			bool chinese = Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional;
			PlayerPrefs.SetString("YUYANNAGE", chinese ? "ZH" : "EN");
		}
		if (table == null)
		{
			table = new Dictionary<string, XmlElement>();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(((TextAsset)Resources.Load("Language", typeof(TextAsset))).text);
			foreach (XmlElement text in doc.SelectSingleNode("Language").ChildNodes)
			{
				table[text.GetAttribute("key")] = text;
			}
		}
		if (!table.TryGetValue(key, out XmlElement entry))
		{
			return key;
		}
		return entry.GetAttribute(PlayerPrefs.GetString("YUYANNAGE").Equals("ZH") ? "zh" : "en");
	}
}
