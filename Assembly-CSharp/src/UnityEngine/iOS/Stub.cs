/*
 * Declares an internal delegate type for parameterless methods returning an int.
 */
namespace UnityEngine.iOS
{
	internal delegate int internalCall();
}
