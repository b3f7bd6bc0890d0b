using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Holds the texts of one scene's section of the language file in Resources/Languages.
/// </summary>
public class LanguageManager : MonoBehaviour {

	public string language = "English";

	private Dictionary<string, string> texts = new Dictionary<string, string>();

	public void readXML(string sceneName)
	{
		TextAsset file = Resources.Load("Languages/" + language, typeof(TextAsset)) as TextAsset;
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(file.text);
		texts.Clear();
		foreach(XmlNode node in xml.SelectNodes("/language/scene[@name='" + sceneName + "']/text"))
		{
			texts[node.Attributes["key"].Value] = node.InnerText;
		}
	}

	/// <summary>
	/// readXML must run first; a key that its section lacks throws.
	/// </summary>
	public string getValue(string key)
	{
		return texts[key];
	}
}
