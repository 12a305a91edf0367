// Stand-in for the NGUI user-interface kit: labels, sprites and buttons hold their values, and
// Localization reads the "key = text" lines of Localization.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public Color color;
}

public class UIButton : MonoBehaviour
{
}

public static class Localization
{
	static Dictionary<string, string> texts;

	/// <summary>The text of the key, or the key itself when the file has none.</summary>
	public static string Localize(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt")))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
