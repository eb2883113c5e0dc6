// Stand-in for the ad SDK facade: no ads, store or SDK are reached. Each call prints one line that
// says what the game asked for, and OnQuit quits the application as the SDK does on the back key.
using System;
using UnityEngine;

public class TaltetixFacade
{
	public static readonly TaltetixFacade Instance = new TaltetixFacade();

	public void ShowAd(Enum mode, Enum position) { Console.WriteLine("ad: show " + mode + " at " + position); }
	public void CloseBanner() { Console.WriteLine("ad: close banner"); }
	public void GotoGooglePlay() { Console.WriteLine("ad: open the store page"); }
	public void OnQuit() { Application.Quit(); }
}
