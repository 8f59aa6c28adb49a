/*
 * Returns whole seconds from now until 23:59:59.999 today, truncated; at 23:00:00 it gives 3599.
 */
using UnityEngine;
using System;

public class DateTimeHelper
{
	public static int TimeEndOfDay ()
	{
		DateTime today = DateTime.Now;
		DateTime endOfDay = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59, 999);
		TimeSpan untilEndOfDay = endOfDay - today;

		return (int)untilEndOfDay.TotalSeconds;
	}
}
