using UnityEngine;

/// <summary>
/// Random countries and player nicknames for the labels over the bots.
/// </summary>
public class StaticShit {

	static string[] countries = new string[]{
		"Russia",
		"USA",
		"Germany",
		"France",
		"Brazil",
		"Japan",
		"Ukraine",
		"Canada",
	};

	static string[] names = new string[]{
		"Shadow",
		"Jumper",
		"Flash",
		"Tracer",
		"Ninja",
		"Rocket",
		"Fox",
		"Spider",
	};

	public static string GetCountry()
	{
		return countries[Random.Range(0, countries.Length)];
	}

	public static string GetName()
	{
		return names[Random.Range(0, names.Length)];
	}
}
