// Stand-in for the PartyTrack install/event tracking SDK: logs and keeps what it receives.
using System.Collections.Generic;
using UnityEngine;

public static class Partytrack
{
	static readonly List<int> s_SentEvents = new List<int>();
	static readonly List<string> s_SentPayments = new List<string>();

	public static bool Started { get; private set; }
	public static int AppId { get; private set; }
	public static string AppKey { get; private set; }
	/// <summary>Event ids sent, in order.</summary>
	public static IReadOnlyList<int> SentEvents { get { return s_SentEvents; } }
	/// <summary>Payments sent, as "name quantity currency price".</summary>
	public static IReadOnlyList<string> SentPayments { get { return s_SentPayments; } }

	public static void start(int appId, string appKey)
	{
		Debug.Log("Partytrack.start appId: " + appId);
		AppId = appId;
		AppKey = appKey;
		Started = true;
	}

	public static void sendEvent(int eventId)
	{
		Debug.Log("Partytrack.sendEvent " + eventId);
		s_SentEvents.Add(eventId);
	}

	public static void sendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
	{
		string payment = itemName + " " + itemNum + " " + itemPriceCurrency + " " + itemPrice;
		Debug.Log("Partytrack.sendPayment " + payment);
		s_SentPayments.Add(payment);
	}
}
