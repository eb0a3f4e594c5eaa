/*
 * Receives the store plug-in's result messages on a single persistent object and logs each result
 * code. Instance finds or creates the object named IABManager and adds this component if it is
 * absent. It then keeps the object across scene loads so the callbacks still reach it after a
 * scene change.
 */
using LitJson;
using UnityEngine;

namespace IAP
{
    /// <summary>
    /// Receives the store's answers. The store bridges send them by name to the object
    /// "IABManager", each as JSON with an int "Result" (0: success).
    /// </summary>
    public class IABManager : MonoBehaviour
    {
        private const string NAME = "IABManager";
        private static IABManager gInstance = null;

        public static IABManager Instance
        {
            get
            {
                if (gInstance == null)
                {
                    GameObject obj = GameObject.Find(NAME);
                    if (obj == null)
                    {
                        obj = new GameObject(NAME);
                    }

                    gInstance = obj.GetComponent<IABManager>();
                    if (gInstance == null)
                        gInstance = obj.AddComponent<IABManager>();

                    // Without this the object would be destroyed on the next scene load, and later
                    // store answers would find no receiver.
                    DontDestroyOnLoad(gInstance.gameObject);
                }

                return gInstance;
            }
        }

        /// <summary>
        /// Parses the message and reads its Result member as an int; all four callbacks share it
        /// and only log the value.
        /// </summary>
        private static int GetResult(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            return (int)data["Result"];
        }

        public void InitCallback(string json)
        {
            SDebug.Log("IAB InitCallback Result : " + GetResult(json));
        }

        public void SyncCallback(string json)
        {
            SDebug.Log("IAB SyncCallback Result : " + GetResult(json));
        }

        public void ConsumeCallback(string json)
        {
            SDebug.Log("IAB ConsumeCallback Result : " + GetResult(json));
        }

        public void BuyCallback(string json)
        {
            SDebug.Log("IAB BuyCallback Result : " + GetResult(json));
        }
    }
}
