using System;

namespace calravia.BTUtils
{
	public static class BTUtil
	{
		/// <summary>
		/// Snaps value to a multiple of scale in the direction it moved from previousValue:
		/// up when larger, down when smaller; the nearest multiple when previousValue has no number.
		/// </summary>
		public static int RoundValue ( string value, int scale, string previousValue )
		{
			int current = int.Parse(value);
			if ( current % scale == 0 )
				return current;

			double steps = (double) current / scale;
			int previous;
			if ( int.TryParse(previousValue, out previous) && current != previous )
			{
				steps = current > previous ? Math.Ceiling(steps) : Math.Floor(steps);
			}
			else
			{
				steps = Math.Round(steps, MidpointRounding.AwayFromZero);
			}
			return (int) steps * scale;
		}
	}
}
