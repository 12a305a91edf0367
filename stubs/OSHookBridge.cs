// Stand-in for the phone platform's hook (quitting, ads, store pages): the requests are printed.
using System;
using UnityEngine;

public static class OSHookBridge
{
	public static void Quit()
	{
		Application.Quit();
	}

	public static void TryToShowBanner()
	{
		Console.WriteLine("Platform: show a banner");
	}

	public static void ShowMoreGames()
	{
		Console.WriteLine("Platform: show more games");
	}

	public static void OnParkourMorelevels()
	{
		Console.WriteLine("Platform: show more levels");
	}
}
