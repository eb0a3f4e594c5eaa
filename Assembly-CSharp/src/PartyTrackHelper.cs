/*
 * Reports game milestones and purchases to the Partytrack SDK, and does nothing while
 * GeneralDefine.m_bUsePartyTrack is false. Init reads an app id and key from a JSON text resource
 * and starts the SDK, which comes before any sending. SendEvent turns an EventT value into a
 * numeric event id by using the enum value as an index into a table.
 */
using UnityEngine;
using LitJson;
using Tapjoy;
#region partytrack
public static class PartyTrackHelper
{
    /// <summary>
    /// Entries follow EventT order from 0 to 10, so their count must stay equal to EventT.Max (11)
    /// when events are added.
    /// </summary>
    static int[] m_Android_EventT = new int[]
        {
        33815,//STARTTUTORIAL = 33815,
        33816,// ENDTUTORIAL = 33816,
        33817,// LEVELUP = 33817,
        33818,// FIRSTCHARACTERMAKE = 33818,
        33819,//CLEAR1_5 = 33819,
        33820,// CLEARWORLD1 = 33820,
        33821,// CLEARWORLD2 = 33821,
        33822,// CLEARWORLD3 = 33822,
        33823,// CLEARWORLD4 = 33823,
        33824,// CLEARWORLD5 = 33824,
        33887// FIRSTPAYMENT = 33887,
        };
    static int[] m_IOS_EventT = new int[]
        {
        33805,//STARTTUTORIAL = 33805,
        33806,// ENDTUTORIAL = 33806,
        33807,// LEVELUP = 33807,
        33808,// FIRSTCHARACTERMAKE = 33808,
        33809,//CLEAR1_5 = 33809,
        33810,// CLEARWORLD1 = 33810,
        33811,// CLEARWORLD2 = 33811,
        33812,// CLEARWORLD3 = 33812,
        33813,// CLEARWORLD4 = 33813,
        33814,// CLEARWORLD5 = 33814,
        33886// FIRSTPAYMENT = 33886,
        };
    /// <summary>
    /// Each value is a table index; None and Max are bounds that mark the valid range, not real
    /// events.
    /// </summary>
    public enum EventT
    {
        None = -1,
        STARTTUTORIAL = 0,
        ENDTUTORIAL = 1,
        LEVELUP = 2,

        FIRSTCHARACTERMAKE = 3,
        CLEAR1_5 = 4,
        CLEARWORLD1 = 5,
        CLEARWORLD2 = 6,
        CLEARWORLD3 = 7,
        CLEARWORLD4 = 8,
        CLEARWORLD5 = 9,

        FIRSTPAYMENT = 10,

        Max = 11,
    }
	
	//--v Install https://github.com/PartyTrack/unity-sdk v--
    public static void Init()
    {
        if (false == GeneralDefine.m_bUsePartyTrack)
        {
            return;
        }

        string path = "Key/key_PartyTrack_SE";
        string key_android_id = "Android_appId";
        string key_android_appkey = "Android_appKey";

		//Android Partytrack
        string sKeyData = Resources.Load<TextAsset>(path).text;
        JsonData json = JsonMapper.ToObject(sKeyData);

        // Both values sit under the top-level "data" object, and the id is read as an int.
        int sAppID = (int)json["data"][key_android_id];
        string sAppKey = (string)json["data"][key_android_appkey];
        SDebug.Log ("id : " + sAppID);
        Partytrack.start(sAppID, sAppKey);
    }

    public static void SendEvent(EventT eventT)
    {
        // The range is checked before the flag, so a bad value is logged even while tracking is
        // off.
        if (eventT <= EventT.None || eventT >= EventT.Max)
        {
            SDebug.Log("Error PartyTrack SendEvent : " + eventT);
            return;
        }

        if (false == GeneralDefine.m_bUsePartyTrack)
        {
            return;
        }

        // Example: EventT.CLEAR1_5 is 4, so the id sent is m_Android_EventT[4], 33819.
        Partytrack.sendEvent(m_Android_EventT[(int)eventT]);
    }
    public static void SendPayment(string item_name, double item_price)
    {
        if (false == GeneralDefine.m_bUsePartyTrack)
        {
            return;
        }

        // Payments are reported in USD.
        string currencyType = "USD";

        // Each call reports a quantity of 1, so item_price is the price of that one item.
        Partytrack.sendPayment(item_name, 1, currencyType, item_price);
    }
}
#endregion
