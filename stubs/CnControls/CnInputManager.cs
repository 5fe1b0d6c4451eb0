// Small working replacement for the CN Controls touch input: the virtual axes and buttons that
// on-screen controls feed. The on-screen controls are not part of this project, so it reads the
// engine's input.
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName)
		{
			return Input.GetAxis(axisName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Input.GetButtonDown(buttonName);
		}
	}
}
