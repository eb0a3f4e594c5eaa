/*
 * Turns JSON text into key/value dictionaries and reads typed values out of them without throwing
 * on absent or unparsable entries. Text is parsed once into an object dictionary, which can be
 * flattened into a string dictionary. Each getter looks up a key and falls back to an empty
 * string, 0 or a space. Both overload families parse numbers with the same calls.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;

namespace VELLABEX.Util
{
	public static class JsonUtil
	{
		public static Dictionary<string, object> DeserializeJsonToDataDict(string jsonText)
		{
			// The as cast yields null when the parsed top-level value is not a JSON object, such
			// as an array or a bare number.
			Dictionary<string, object> dataDic = Json.Deserialize(jsonText) as Dictionary<string, object>;
			return dataDic;
		}
		
		public static object GetObjectFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			object obj = null;
			// A missing key leaves obj null; dataDic itself must not be null.
			dataDic.TryGetValue(key, out obj);
			return obj;
		}
		
		public static string GetStringFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			string val = String.Empty;
			object obj = GetObjectFromDataDict(dataDic, key);
			if(obj != null)
				val = Convert.ToString(obj, CultureInfo.InvariantCulture);
			return val;
		}
		
		public static int GetIntFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			int val = 0;
			string valStr = GetStringFromDataDict(dataDic, key);
			// Parses with the current culture and integer-only style; on failure val becomes 0, so
			// "12" gives 12 but "1.5" or "" gives 0.
			Int32.TryParse(valStr, out val);
			return val;
		}
		
		public static float GetFloatFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			float val = 0f;
			string valStr = GetStringFromDataDict(dataDic, key);
			// AllowThousands accepts grouping commas, so "1,234.5" parses to 1234.5; unparsable
			// text yields 0.
			Single.TryParse(valStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
			return val;
		}
		
		public static double GetDoubleFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			double val = 0D;
			string valStr = GetStringFromDataDict(dataDic, key);
			Double.TryParse(valStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
			return val;
		}
		
		public static char GetCharFromDataDict(Dictionary<string, object> dataDic, string key)
		{
			char val = ' ';
			string valStr = GetStringFromDataDict(dataDic, key);
			// Char.TryParse accepts exactly one character and writes '\0' on failure, so "ab" or
			// an empty string is reset to a space.
			if(!Char.TryParse(valStr, out val))
				val = ' ';
			return val;
		}

		public static Dictionary<string, string> DeserializeJsonToStringDataDict(string jsonText)
		{
			try
			{
				var objDataDic = DeserializeJsonToDataDict(jsonText);
				if(objDataDic != null)
					return objDataDic.ToDictionary(argObjectDict => argObjectDict.Key, argObjectDict => argObjectDict.Value != null ? Convert.ToString(argObjectDict.Value, CultureInfo.InvariantCulture) : string.Empty);
					
			}
			catch(UnityEngine.UnityException e)
			{
				// Only UnityException is logged here before being rethrown; other exceptions pass
				// through unlogged.
				UnityEngine.Debug.LogError("DeserializeJsonToStringDataDict error: " + e.Message);
				throw e;
			}
			return null;
		}

		public static string GetStringFromDataDict(Dictionary<string, string> dataDic, string key)
		{
			string val = string.Empty;
			// For dictionaries built by DeserializeJsonToStringDataDict the stored value is never
			// null.
			if(dataDic.ContainsKey(key))
				val = dataDic[key];
			
			return val;
		}
		
		public static int GetIntFromDataDict(Dictionary<string, string> dataDic, string key)
		{
			int val = 0;
			if(dataDic.ContainsKey(key))
			{
				string valStr = dataDic[key];
				Int32.TryParse(valStr, out val);
			}
			
			return val;
		}
		
		public static float GetFloatFromDataDict(Dictionary<string, string> dataDic, string key)
		{
			float val = 0f;
			if(dataDic.ContainsKey(key))
			{
				string valStr = dataDic[key];
				Single.TryParse(valStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
			}
			
			return val;
		}
		
		public static double GetDoubleFromDataDict(Dictionary<string, string> dataDic, string key)
		{
			double val = 0D;
			if(dataDic.ContainsKey(key))
			{
				string valStr = dataDic[key];
				Double.TryParse(valStr, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
			}
			
			return val;
		}
		
		public static char GetCharFromDataDict(Dictionary<string, string> dataDic, string key)
		{
			char val = ' ';
			if(dataDic.ContainsKey(key))
			{
				string valStr = dataDic[key];
				if(!Char.TryParse(valStr, out val))
					val = ' ';
			}
			
			return val;
		}
	}
}
