/*
 * Sets up AppsFlyer tracking when the GeneralDefine flag allows it, registers its callbacks, then
 * reports the app launch.
 */
using UnityEngine;

public static class AppsFlyerHelper
{
    public static void Init()
    {
        if (!GeneralDefine.m_bUseAppsFlyer)
            return;

        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.setIsDebug(false);
        // Results are routed by name to handlers on AppsFlyerTrackerCallbacks, so these strings
        // must match those handler names.
        AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
        AppsFlyer.trackAppLaunch();
    }
}
