// Stand-in for the Tapjoy SDK (namespace Tapjoy): Connect only logs.
using UnityEngine;

namespace Tapjoy
{
	public static class Tapjoy
	{
		public static void Connect()
		{
			Debug.Log("Tapjoy.Connect");
		}
	}
}
