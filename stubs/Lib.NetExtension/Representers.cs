// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
using System;
using Lib.NetExtension.Extensions;

namespace Lib.NetExtension.Representers
{
	/// <summary>
	/// Shows a TimeSpan as [-][d.]hh:mm:ss[.fraction]; for example 1 day 2:03:04.5 gives
	/// "26:03:04.50", or "1.02:03:04.50" with ShowDaysSeparately.
	/// </summary>
	public class TimeSpanRepresenter
	{
		public TimeSpanRepresenter(TimeSpan value)
		{
			Value = value;
		}

		public TimeSpan Value { get; }

		/// <summary>
		/// A custom TimeSpan format of the fraction; empty leaves the fraction out.
		/// </summary>
		public string MillisecondFormat { get; set; } = "ff";

		public bool ShowDaysSeparately { get; set; }

		public override string ToString()
		{
			var sign = Value < TimeSpan.Zero ? "-" : string.Empty;
			var duration = Value.Duration();
			var hours = (int)duration.TotalHours;
			var days = string.Empty;

			if (ShowDaysSeparately)
			{
				hours = duration.Hours;
				if (duration.Days > 0)
					days = $"{duration.Days}.";
			}

			var text = $"{sign}{days}{hours:00}:{duration.Minutes:00}:{duration.Seconds:00}";
			return MillisecondFormat.IsNullOrEmpty() ? text : $"{text}.{Value.ToString(MillisecondFormat)}";
		}
	}
}
