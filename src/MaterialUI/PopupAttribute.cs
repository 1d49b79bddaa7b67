/*
 * PropertyAttribute that only stores the values given to its constructor.
 */
using UnityEngine;

namespace MaterialUI
{
	public class PopupAttribute : PropertyAttribute
	{
		public object[] list;

		public PopupAttribute(params object[] list)
		{
			this.list = list;
		}
	}
}
