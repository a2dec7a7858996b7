/*
 * Converts loosely typed values such as cells, JSON values or query text into strings, numbers and
 * dates. Every converter first goes through ToString, so null becomes "" before trimming and
 * parsing.
 */
using System.Globalization;

namespace ToolBox.Common
{
	/// <summary>
	/// Lenient conversions: null or text that does not parse gives "" or 0 (DateTime.MinValue for
	/// dates) instead of an exception.
	/// </summary>
	public static class DataConvert
	{
		public static string ToString(object value)
		{
			return value == null ? "" : value.ToString();
		}

		public static int ToInt(object value)
		{
			// TryParse's success flag is ignored, so any failure leaves the default 0. For example
			// "12.5" or "abc" both give 0.
			int.TryParse(ToString(value).Trim(), out int result);
			return result;
		}

		public static long ToLong(object value)
		{
			long.TryParse(ToString(value).Trim(), out long result);
			return result;
		}

		public static double ToDouble(object value)
		{
			// NumberStyles.Any with the invariant culture accepts "," as a thousands separator and
			// "." as the decimal point, so "1,234.5" parses to 1234.5 whatever the machine's
			// locale.
			double.TryParse(ToString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out double result);
			return result;
		}

		public static decimal ToDecimal(object value)
		{
			decimal.TryParse(ToString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result);
			return result;
		}

		public static DateTime ToDateTime(object value)
		{
			if (value is DateTime dateTime)
			{
				return dateTime;
			}
			// Text is parsed with the current culture, so the same string can read differently on
			// machines with other date formats.
			DateTime.TryParse(ToString(value).Trim(), out DateTime result);
			return result;
		}
	}
}
