/*
 * Decides whether a date lies outside a chosen period. Filter asks GetRange for a from/to pair,
 * built from the first set flag in the order LastWeek, Today, EarlierWeek, EarlierMonth, Custom.
 * All skips the range altogether.
 */
namespace IPSxManager
{
	public class DateFilter
	{
		/// <summary>
		/// A new filter has All set, so nothing is hidden, and is primed with a custom span of 7
		/// units of kind 2, which GetRange reads as days.
		/// </summary>
		public DateFilter()
		{
			All = true;
			Value = 7;
			Unit = 2;
		}

		public bool All{ get; set; }
		public bool Today{ get; set; }
		public bool LastWeek{ get; set; }
		public bool EarlierWeek { get; set; }
		public bool EarlierMonth{ get; set; }
		public bool Custom { get; set; }
		public int Value {get; set; }
		public int Unit { get; set; }

		/// <summary>
		/// Turns DayOfWeek, where Sunday is 0, into a Monday-based index: Monday 0 through Sunday
		/// 6.
		/// </summary>
		int DayOfWeek(System.DateTime now)
		{
			var weekday = (int)now.DayOfWeek;
			if (weekday <= 0)
				return  6;
			else
				return weekday - 1;
		}

		void GetRange(out System.DateTime from, out System.DateTime to)
		{
			var now = System.DateTime.Now;
			from = System.DateTime.Now;

			if (LastWeek)
			{
				// On a Wednesday at 10:30 this steps back 2+7 days and drops the hours, minutes
				// and seconds, which gives the previous Monday's start. Then to becomes that
				// week's Sunday at 23:59:59.
				from = now - new System.TimeSpan(DayOfWeek(now) + 7, now.Hour, now.Minute, now.Second);
				to = from + new System.TimeSpan(6, 0, 0, 0);
				to = new System.DateTime(to.Year, to.Month, to.Day, 23, 59, 59);
				return;
			}

			to = new System.DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
			if (Today)
			{
				from = now - new System.TimeSpan(0, now.Hour, now.Minute, now.Second);
				return;
			}

			if (EarlierWeek)
			{
				from = now - new System.TimeSpan(DayOfWeek(now), now.Hour, now.Minute, now.Second);
				return;
			}

			if (EarlierMonth)
			{
				from = new System.DateTime(now.Year, now.Month, 1, 0, 0, 0);
				return;
			}

			// Unit 0, 1 or 2 makes Value count minutes, hours or days back from now. Any other
			// Unit, or no flag set, leaves from at now.
			if (Custom)
			{
				switch (Unit)
				{
					case 0:
						from = now - new System.TimeSpan(0, 0, Value, 0);
						break;
					case 1:
						from = now - new System.TimeSpan(0, Value, 0, 0);
						break;
					case 2:
						from = now - new System.TimeSpan(Value, 0, 0, 0);
						break;
				}
			}

		}

		/// <summary>
		/// True means the date falls outside the range and should be hidden.
		/// </summary>
		public bool Filter(System.DateTime date)
		{
			if (All)
				return false;
			System.DateTime from;
			System.DateTime to;
			GetRange(out from, out to);
			return date <from || date > to;
		}
	}
}
