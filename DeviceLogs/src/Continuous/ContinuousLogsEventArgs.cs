/*
 * Carries the continuous logs that were read, sorted by their DateTime key, to event handlers.
 */
using ExchangeData;
using System;
using System.Collections.Generic;

namespace DeviceLogs.Continuous
{
	public class ContinuousLogsEventArgs : EventArgs
	{
		public SortedList<DateTime, ContinuousLog> ContinuousLogs { get; private set; }
		public ContinuousLogsEventArgs(SortedList<DateTime, ContinuousLog> logs)
		{
			ContinuousLogs = logs;
		}
	}
}
