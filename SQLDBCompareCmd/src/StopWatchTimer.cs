/*
 * Measures wall-clock time since construction or the latest StartWatchTimer call, using
 * DateTime.Now. Reading the elapsed time never resets the start, so later calls return larger
 * totals.
 */
using System;

namespace SQLDBCompareCmd
{
	/// <summary>
	/// Summary description for StopWatchTimer.
	/// </summary>
	public class StopWatchTimer
	{
		private DateTime startTime;
		private DateTime endTime;

		public StopWatchTimer()
		{
			startTime = DateTime.Now;
		}
		public void StartWatchTimer()
		{
			startTime = DateTime.Now ;
		}

		public TimeSpan GetTimeElapsed()
		{
			endTime = DateTime.Now;
			TimeSpan elapsedTime  = endTime.Subtract(startTime);
			return elapsedTime;
		}

		public string GetTimeElapsed(bool bShowMilliseconds)
		{
			string strTime = "";
			endTime = DateTime.Now;
			System.TimeSpan elapsedTime = endTime.Subtract(startTime);
			// Hours and minutes appear only when nonzero, with minutes always shown beside hours:
			// 1 h 0 min 5 s gives "1 hour 0 minutes 5 seconds", 2 min 1 s gives "2 minutes 1
			// second". Whole days are not shown, as Hours is only the 0 to 23 part.
			if(elapsedTime.Hours > 0)
			{
				strTime = strTime + elapsedTime.Hours.ToString();
				if(elapsedTime.Hours == 1)
					strTime = strTime + " hour ";
				else
					strTime = strTime + " hours ";

				strTime = strTime + elapsedTime.Minutes.ToString();
				if(elapsedTime.Minutes == 1)
					strTime = strTime + " minute ";
				else
					strTime = strTime + " minutes ";

			}
			else if(elapsedTime.Minutes > 0)
			{
				strTime = strTime + elapsedTime.Minutes.ToString();
				if(elapsedTime.Minutes == 1)
					strTime = strTime + " minute ";
				else
					strTime = strTime + " minutes ";
			}

			strTime = strTime + elapsedTime.Seconds.ToString();
			if(elapsedTime.Seconds == 1)
				strTime = strTime + " second";
			else
				strTime = strTime + " seconds";

			// For 2.5 s this adds " 500 milliseconds" after "2 seconds".
			if(bShowMilliseconds)
			{
				strTime = strTime + " ";
				strTime = strTime + elapsedTime.Milliseconds.ToString();
				if(elapsedTime.Milliseconds == 1)
					strTime = strTime + " millisecond";
				else
					strTime = strTime + " milliseconds";
			}

			return strTime;

		}

	}
}
