using System;

namespace BRASATEC.Application
{
	/// <summary>
	/// Conversions that give a default value instead of throwing.
	/// </summary>
	public static class SafeConvert
	{
		/// <summary>
		/// Returns the value as a double. Null, DBNull and text that does not parse in the current
		/// culture give 0.0.
		/// </summary>
		public static double ToDouble(object oValue)
		{
			if (oValue == null || oValue == DBNull.Value)
				return 0.0;

			string strValue = oValue as string;
			if (strValue != null)
			{
				double dValue;
				return double.TryParse(strValue, out dValue) ? dValue : 0.0;
			}

			return Convert.ToDouble(oValue);
		}
	}
}
