/*
 * Converts between DateTime values and Unix-epoch timestamps in seconds or milliseconds, and
 * counts whole days between dates. The methods share no state and each builds its own epoch: some
 * use midnight UTC, some the epoch shifted to local time, and DateTimeToTimeStamp a fixed 08:00
 * start, so results from different methods agree only when those bases coincide.
 */
using System;

namespace ToolBox.Common
{
	public class TimeHelper
	{
		/// <summary>
		/// 获取时间戳(秒级)(从1970.1.1到现在的秒数-UNIX标准时间戳为路径)
		/// </summary>
		/// <returns></returns>
		public static long GetTimeStamp()
		{
			// Convert.ToInt64 rounds the double to the nearest second instead of truncating, so
			// 99.6 seconds become 100.
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
		}

		/// <summary>
		/// 获取时间戳(毫秒2)(从1970.1.1到现在的毫秒数-UNIX标准时间戳为路径)
		/// </summary>
		/// <returns></returns>
		public static long GetMilliTimeStamp()
		{
			return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
		}

		public static double DateTimeToUTC(DateTime dt)
		{
			dt = dt.ToUniversalTime();  //C#里有个ToUniversalTime()就是返回世界标准时间。
			DateTime originTime = new DateTime(1970, 1, 1, 0, 0, 0);//Unix始时时间
			return dt.Subtract(originTime).TotalSeconds;
		}

		public static DateTime UTCToDateTime(long d)
		{
			DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
			dt = dt.AddSeconds(d);
			// ToLocalTime treats this unspecified-kind value as UTC, so the result is the local
			// time of that instant.
			return dt.ToLocalTime();
		}

		/// <summary>  
		/// 时间戳Timestamp转换成日期    
		/// </summary> 
		/// <param name="timeStamp"></param>
		/// <param name="bSecond">传入的时间戳是秒还是毫秒</param>
		/// <returns></returns>
		public static DateTime TimeStampToDateTime(long timeStamp, bool bSecond = false)
		{
			DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
			if(bSecond) return dtStart.AddSeconds(timeStamp);
			else return dtStart.AddMilliseconds(timeStamp);
		}

		/// <summary>
		/// 将时间转换成时间戳
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static long DateTimeToTimeStamp(DateTime dt,int type=0)
		{
			if (type == 0)
			{
				// Counts from 08:00 on the epoch day with no zone conversion, so it is a Unix
				// timestamp only when dt is a UTC+8 clock time; Convert.ToInt32 throws
				// OverflowException past Int32.MaxValue seconds.
				DateTime d = new DateTime(1970, 1, 1, 8, 0, 0);
				return Convert.ToInt32((dt - d).TotalSeconds);
			}
			else
			{
				DateTime time1 = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 8, 0, 0, 0), TimeZoneInfo.Local);
				// Ticks are 100 ns, so dividing by 10000 gives milliseconds: dt one second after
				// time1 gives 10000000 / 10000 = 1000.
				return (dt.Ticks - time1.Ticks)/10000;
			}
		}

		/// <summary>
		/// 两个日期相差的天数
		/// </summary>
		/// <param name="dateStart"></param>
		/// <param name="dateEnd"></param>
		/// <returns></returns>
		public static int DateDiff(DateTime dateStart, DateTime dateEnd)
		{
			// Round-tripping through the short date string drops the time of day, so 23:59 to
			// 00:01 the next day counts as 1.
			DateTime d = Convert.ToDateTime(dateStart.ToShortDateString());
			DateTime t = Convert.ToDateTime(dateEnd.ToShortDateString());
			return t.Subtract(d).Days;
		}

		/// <summary>
		/// 获取当前时间的秒级时间戳
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public static string Timeunix(string time)
		{
			//括号内是你当地区的时间，我的是1970.1.1八点
			DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			DateTime dt = DateTime.Parse(DateTime.Now.ToString());
			TimeSpan toNow = dt.Subtract(startTime);
			String currentTimeStamp = toNow.Ticks.ToString();
			// Dropping the last seven digits of the tick count divides by 10^7, giving whole
			// seconds; reparsing Now's text already lost the fraction.
			currentTimeStamp = currentTimeStamp.Substring(0, currentTimeStamp.Length - 7);
			return currentTimeStamp;
		}


		public static DateTime LongDateTimeStrToDateTime(string longDateTime)
		{
			long unixTimeStamp = long.Parse(longDateTime);
			DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			return startTime.AddMilliseconds(unixTimeStamp).ToLocalTime(); //增加指定的毫秒数
		}
	}

	public class TimestampRange
	{
		public long StartTimestamp { get; set; }
		public long EndTimestamp { get; set; }
	}
}
