/*
 * Small helpers: a bool setter that can only raise a flag to true, and the screen diagonal in
 * inches.
 */
using UnityEngine;

namespace MaterialUI
{
	public static class Utils
	{
		public static void SetBoolValueIfTrue(ref bool boolean, bool otherBool)
		{
			if(otherBool)
				boolean = true;
		}

		public static float GetScreenDiagonal()
		{
			return GetScreenDiagonal(new Vector2(Screen.width, Screen.height), Screen.dpi);
		}

		public static float GetScreenDiagonal(Vector2 screenResolution, float screenDpi)
		{
			// For 1920x1200 at 235 dpi: sqrt(1920² + 1200²) ≈ 2264 pixels, divided by 235 ≈ 9.6
			// inches.
			return Mathf.Sqrt(screenResolution.x * screenResolution.x + screenResolution.y * screenResolution.y) / screenDpi;
		}
	}
}
