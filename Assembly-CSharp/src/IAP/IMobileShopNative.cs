/*
 * Puts each store's native billing code behind cIAPNativeBase, whose Init, Sync, Consume,
 * InventoryConsume and Buy let callers use billing without naming the platform. cIAPNativeAndroid
 * and cIAPNativeTstore forward calls to a Java object created in their constructors.
 * cIAPNativeOlleh passes only SetAppId and Init to its Java object. cIAPNativeOnestore builds its
 * Java manager during Init from the current Unity activity and the stored app id, so SetAppId must
 * come before Init. cIAPNativeEditor has no native side: it waits one second in a coroutine on
 * IABManager.Instance and then sends a JSON result back to that object through SendMessage.
 */
using System.Collections;
using UnityEngine;

namespace IAP
{


    public class cIAPNativeAndroid : cIAPNativeBase
    {
        /// <summary>
        /// Fully qualified Java class name. With no extra arguments, the AndroidJavaObject
        /// constructor finds this class and calls its no-argument constructor.
        /// </summary>
        private const string CLASS_NAME = "com.jalnorex.dragonencounter.BillingManager";
        AndroidJavaObject AndroidObject = null;
        public cIAPNativeAndroid()
        {
            AndroidObject = new AndroidJavaObject(CLASS_NAME);
        }

        public void SetPublicKey(string publicKey)
        {
            SDebug.Log($"IAB Unity Call : SetPublicKey productID : {publicKey}");
            AndroidObject.Call("SetPublicKey", publicKey);
        }

        public override void Init(string gameObjectName, string[] prodcuts)
        {
            SDebug.Log($"IAB Unity Call : Init");
            // The product id array travels as one JSON array string, so an array holding "a" and
            // "b" becomes ["a","b"].
            string json = LitJson.JsonMapper.ToJson(prodcuts);
            AndroidObject.Call("Init", gameObjectName, json);
        }

        public override void Sync()
        {
            SDebug.Log($"IAB Unity Call : Sync");
        }

        public override void InventoryConsume(string productId)
        {
            SDebug.Log($"IAB Unity Call : InventoryConsume productID : {productId}");
            AndroidObject.Call("InventoryConsume", productId);
        }

        public override void Consume(string productID)
        {
            SDebug.Log($"IAB Unity Call : Consume productID : {productID}");
            AndroidObject.Call("Consume", productID);
        }

        public override void Buy(string productID)
        {
            SDebug.Log($"IAB Unity Call : Buy productID : {productID}");
            AndroidObject.Call("Buy", productID);
        }
    }

    public abstract class cIAPNativeBase
    {
        public delegate void ResultCallback(string resultJson);

        public abstract void Init(string gameObjectName, string[] prodcuts);
        public abstract void Sync();
        public abstract void Consume(string productID);
        public abstract void InventoryConsume(string productId);
        public abstract void Buy(string productID);
    }

    public class cIAPNativeEditor : cIAPNativeBase
    {
        public override void Init(string gameObjectName, string[] prodcuts)
        {
            // The coroutine runs on IABManager.Instance because this class is not a MonoBehaviour
            // and cannot start coroutines itself.
            IABManager.Instance.StartCoroutine(init(gameObjectName, prodcuts));
        }

        IEnumerator init(string gameObjectName, string[] prodcuts)
        {
            // The reply is delayed by one second, so the callback arrives on a later frame rather
            // than during the Init call.
            yield return new WaitForSeconds(1.0f);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);

            // Builds {"Result":0}, the same body that consume and buy send.
            writer.WriteObjectStart();
            writer.WritePropertyName("Result");
            writer.Write(0);
            writer.WriteObjectEnd();

            // SendMessage calls a method named InitCallback on the components of IABManager's
            // GameObject and passes the JSON string as its argument.
            IABManager.Instance.SendMessage("InitCallback", sb.ToString());
        }

        public override void Sync()
        {
            IABManager.Instance.StartCoroutine(sync());
        }

        IEnumerator sync()
        {
            yield return new WaitForSeconds(1.0f);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);

            // Produces {"Result":0,"Products":[],"Purchase":[]}, so both arrays are always empty
            // in this class.
            writer.WriteObjectStart();
            writer.WritePropertyName("Result");
            writer.Write(0);

            // 제품목록
            {
                writer.WritePropertyName("Products");
                writer.WriteArrayStart();
                writer.WriteArrayEnd();
            }

            // 미지급 아이템
            {
                writer.WritePropertyName("Purchase");
                writer.WriteArrayStart();
                writer.WriteArrayEnd();
            }
            writer.WriteObjectEnd();

            IABManager.Instance.SendMessage("SyncCallback", sb.ToString());
        }

        public override void InventoryConsume(string productId)
        {

        }

        public override void Consume(string productID)
        {
            // productID is not passed into the coroutine, so the reply is the same for every
            // product.
            IABManager.Instance.StartCoroutine(consume());
        }

        IEnumerator consume()
        {
            yield return new WaitForSeconds(1.0f);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);

            writer.WriteObjectStart();
            writer.WritePropertyName("Result");
            writer.Write(0);
            writer.WriteObjectEnd();

            IABManager.Instance.SendMessage("ConsumeCallback", sb.ToString());
        }

        public override void Buy(string productID)
        {
            IABManager.Instance.StartCoroutine(buy());
        }

        IEnumerator buy()
        {
            yield return new WaitForSeconds(1.0f);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);

            writer.WriteObjectStart();
            writer.WritePropertyName("Result");
            writer.Write(0);

            writer.WriteObjectEnd();

            // BuyCallback receives {"Result":0} with no product id in it.
            IABManager.Instance.SendMessage("BuyCallback", sb.ToString());
        }
    }

    public class cIAPNativeOlleh : cIAPNativeBase
    {
        private const string CLASS_NAME = "com.alrivex.tplay.ol.ETM.BillingManager";
        AndroidJavaObject AndroidObject = null;

        public cIAPNativeOlleh()
        {
            AndroidObject = new AndroidJavaObject(CLASS_NAME);
        }

        public void SetAppId(string appid)
        {
            AndroidObject.Call("SetAid", appid);
        }

        public override void Init(string gameObjectName, string[] product)
        {
            // Only the first product id reaches Java, and an empty array throws
            // IndexOutOfRangeException here.
            AndroidObject.Call("Init", gameObjectName, product[0]);
        }

        public override void Sync()
        {
        }

        public override void InventoryConsume(string productId)
        {

        }

        public override void Consume(string productID)
        {

        }

        public override void Buy(string productID)
        {

        }
    }

    public class cIAPNativeOnestore : cIAPNativeBase
    {
        /// <summary>
        /// These three fields are set only in Init. If the activity lookup returns null,
        /// onestoreIapManager stays null, and Buy then sends nothing to Java.
        /// </summary>
        AndroidJavaObject        unityPlayerClass;
        AndroidJavaObject        currentActivity;
        AndroidJavaObject        onestoreIapManager;

        /// <summary>
        /// Stays empty until SetAppId is called. Init passes this value to the manager's
        /// constructor, and Buy sends it with each payment request.
        /// </summary>
        string m_AppID = string.Empty;

        public cIAPNativeOnestore()
        {
            SDebug.Log("OneStore cIAPNativeOnestore");
            SDebug.Log("OneStore cIAPNativeOnestore End : ");
        }

        public void SetAppId(string appid)
        {
            SDebug.Log("OneStore Unity Call : SetAppId  : " + appid);

            m_AppID = appid;
        }

        public override void Init(string gameObjectName, string[] product)
        {
            SDebug.Log("OneStore Unity Call : Init");

            // Attaches the calling thread to the Java VM before JNI calls are made from it.
            AndroidJNI.AttachCurrentThread();

            // Reads the static currentActivity field of the player class to get the running
            // activity, which the manager constructor takes along with the app id.
            unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");

            if (currentActivity != null)
            {
                onestoreIapManager =    new AndroidJavaObject("com.skplanet.iap.unity.IapManager", currentActivity, m_AppID);
            }

            if (onestoreIapManager != null)
            {
                // InitPlugin receives the debug flag from GeneralDefine.m_OneStoreDebugMode. A
                // false result is only logged.
                if( onestoreIapManager.Call<bool>("InitPlugin", GeneralDefine.m_OneStoreDebugMode) == false)
                    SDebug.Log("OneStore Init Fail");
            }
        }

        public override void Sync()
        {
            SDebug.Log("OneStore Unity Call : Sync");
        }

        public override void InventoryConsume(string productId)
        {
            SDebug.Log("OneStore Unity Call : InventoryConsume productID : " + productId);
        }

        public override void Consume(string productID)
        {
            SDebug.Log("OneStore Unity Call : Consume productID : " + productID);
        }

        public override void Buy(string productID)
        {
            SDebug.Log("OneStore Unity Call : Buy productID : " + productID);

            if (onestoreIapManager != null)
            {
                // Sends the stored app id with the product id. The two trailing arguments are
                // empty strings.
                onestoreIapManager.Call("PaymentRequest", m_AppID, productID, "", "" );
            }
        }
    }

    public class cIAPNativeTstore : cIAPNativeBase
    {
        private const string CLASS_NAME = "com.JalvaZa.TS.EnDragon.BillingManager";
        AndroidJavaObject AndroidObject = null;

        public cIAPNativeTstore()
        {
            SDebug.Log("TS cIAPNativeTstore");

            AndroidObject = new AndroidJavaObject(CLASS_NAME);

            SDebug.Log("TS cIAPNativeTstore End : " + AndroidObject);
        }

        public void SetAppId(string appid)
        {
            SDebug.Log("TS Unity Call : SetAppId  : " + appid);
            // Forwards to the Java method SetAid, the same method name that cIAPNativeOlleh calls.
            AndroidObject.Call("SetAid", appid);
        }

        public override void Init(string gameObjectName, string[] product)
        {
            SDebug.Log("TS Unity Call : Init");
            // As in cIAPNativeOlleh, only product[0] reaches Java, and an empty array throws here.
            AndroidObject.Call("Init", gameObjectName, product[0]);
        }

        public override void Sync()
        {
            SDebug.Log("TS Unity Call : Sync");
        }

        public override void InventoryConsume(string productId)
        {
            SDebug.Log("TS Unity Call : InventoryConsume productID : " + productId);
        }

        public override void Consume(string productID)
        {
            SDebug.Log("TS Unity Call : Consume productID : " + productID);
        }

        public override void Buy(string productID)
        {
            SDebug.Log("TS Unity Call : Buy productID : " + productID);
        }
    }

}
