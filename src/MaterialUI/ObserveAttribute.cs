/*
 * PropertyAttribute that only stores the callback names given to its constructor.
 */
using UnityEngine;

namespace MaterialUI
{
	public class ObserveAttribute : PropertyAttribute
	{
		public string[] callbackNames;

		public ObserveAttribute(params string[] callbackNames)
		{
			this.callbackNames = callbackNames;
		}
	}
}
