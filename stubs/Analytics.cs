// Analytics stand-in for UnityEngine.Analytics: each event is printed, nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string eventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("[Analytics] " + eventName + (eventData == null || eventData.Count == 0 ? ""
				: " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value))));
		}
	}
}
