using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace MaterialUI
{
	public static class IconDecoder
	{
		static Regex m_RegExpression = new Regex(@"\\u(?<Value>[a-zA-Z0-9]{4})");

		/// <summary>
		/// Null or empty input yields an empty string, never null.
		/// </summary>
		public static string Decode(string value)
		{
			if(string.IsNullOrEmpty(value))
				return string.Empty;
		    
			return m_RegExpression.Replace(
				value, 
				m => ((char)int.Parse(m.Groups["Value"].Value, NumberStyles.HexNumber)).ToString());
		}
	}
}
