using UnityEngine;

public static class AppsFlyerHelper
{
    public static void Init()
    {
        if (!GeneralDefine.m_bUseAppsFlyer)
            return;

        string afDevkey = string.Empty;
        string appleAppID = string.Empty;
        bool isDebug = false;

        afDevkey = "YOUR_APPSFLYER_DEV_KEY";
        appleAppID = "YOUR_APP_ID";
        isDebug = false;

        AppsFlyer.setAppsFlyerKey(afDevkey);
        AppsFlyer.setAppID(appleAppID);
        AppsFlyer.setIsDebug(isDebug);
        // Results arrive by name on an object called AppsFlyerTrackerCallbacks, so renaming it or
        // these methods silently drops callbacks.
        AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
        // Call last, after key, app ID and listeners are set.
        AppsFlyer.trackAppLaunch();
    }
}
