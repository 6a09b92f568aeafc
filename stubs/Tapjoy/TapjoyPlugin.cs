// Ad-service stand-in: shows nothing; each call is recorded in Calls.
using System;
using System.Collections.Generic;

public enum TapjoyViewType
{
}

public class TapjoyPlugin
{
	public static readonly List<string> Calls = new List<string>();
	public static Action<TapjoyViewType> viewOpened;
	public static Action<TapjoyViewType> viewClosed;

	public static void ShowOffers() { Calls.Add("ShowOffers"); }
}
