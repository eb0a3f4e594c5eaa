// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass, AndroidJNI) as a
// device: every call is logged. The Unity activity answers its Recv callbacks from settings
// (UNITY_EXEC_ARGS launch extras "key=value;...", UNITY_NETWORK_OPERATOR); the Java billing
// managers keep the game object named in Init and answer Buy unpaid through its BuyCallback.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		const string UNITY_PLAYER = "com.unity3d.player.UnityPlayer";
		const string ACTIVITY = "com.unity3d.player.UnityPlayerActivity";

		static AndroidJavaObject s_CurrentActivity;

		readonly string m_ClassName;
		string m_CallbackObjectName;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
			Debug.Log("AndroidJava new " + className + "(" + Join(args) + ")");
		}

		public override string ToString()
		{
			return "AndroidJavaObject " + m_ClassName;
		}

		static string Join(object[] args)
		{
			return args == null ? string.Empty : string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
		}

		static string Setting(string name, string defaultValue)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}

		/// <summary>Value of a launch extra from UNITY_EXEC_ARGS ("type=event;item01=..."), empty when absent.</summary>
		static string ExecArg(string key)
		{
			foreach (string pair in Setting("UNITY_EXEC_ARGS", string.Empty).Split(';'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && pair.Substring(0, eq).Trim() == key)
					return pair.Substring(eq + 1);
			}
			return string.Empty;
		}

		static void UnitySendMessage(string objectName, string methodName, string message)
		{
			Debug.Log("AndroidJava UnitySendMessage " + objectName + "." + methodName + "(" + message + ")");
			GameObject obj = GameObject.Find(objectName);
			if (obj == null)
			{
				Debug.Log("AndroidJava UnitySendMessage: object " + objectName + " not found");
				return;
			}
			// The message reaches the object at once, inside the Call, while on a device a message
			// sent through UnitySendMessage is queued and delivered later on Unity's main thread.
			obj.SendMessage(methodName, message);
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("AndroidJava " + m_ClassName + ".GetStatic " + fieldName);
			if (m_ClassName == UNITY_PLAYER && fieldName == "currentActivity")
			{
				if (s_CurrentActivity == null)
					s_CurrentActivity = new AndroidJavaObject(ACTIVITY);
				return (T)(object)s_CurrentActivity;
			}
			// Any other static field reads as the type's default here, while Unity reads the Java
			// field.
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("AndroidJava " + m_ClassName + "." + methodName + "(" + Join(args) + ")");

			if (m_ClassName == ACTIVITY)
			{
				if (methodName == "GetExecArgsInfo")
					UnitySendMessage((string)args[0], (string)args[1], ExecArg((string)args[2]));
				else if (methodName == "GetNetworkOperationName")
					UnitySendMessage((string)args[0], (string)args[1], Setting("UNITY_NETWORK_OPERATOR", "Android"));
				else if (methodName == "CheckCheat")
					UnitySendMessage((string)args[0], (string)args[1], string.Empty);
			}
			else if (m_ClassName.EndsWith(".BillingManager") || m_ClassName == "com.skplanet.iap.unity.IapManager")
			{
				if (methodName == "Init")
					m_CallbackObjectName = (string)args[0];
				else if (methodName == "Buy" && m_CallbackObjectName != null)
					UnitySendMessage(m_CallbackObjectName, "BuyCallback",
						LitJson.JsonMapper.ToJson(new { Result = 1, ProductID = (string)args[0], Message = "not paid" }));
				else if (methodName == "InitPlugin")
					return (T)(object)true;
			}
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public static class AndroidJNI
	{
		/// <summary>
		/// This always returns 0 without attaching anything.
		/// </summary>
		public static int AttachCurrentThread()
		{
			Debug.Log("AndroidJNI.AttachCurrentThread");
			return 0;
		}
	}
}
