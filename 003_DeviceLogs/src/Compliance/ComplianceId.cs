namespace DeviceLogs.Compliance
{
	/// <summary>
	/// Keys of the report dictionary. TherapiesAreMerged appears only as a flag with an empty
	/// value.
	/// </summary>
	public enum ComplianceId
	{
		ScoreTherapyTime,
		ScoreTherapyQuality,
		ScoreMaskFit,
		ReportCalculationPeriod,
		ReportAverageDailyUsage,
		ReportGreaterFourHoursUsages,
		ReportAHI,
		ReportHI,
		ReportAI,
		ReportCentralApnoeas,
		ReportObstructiveApnoeas,
		ReportUnidentifiedApnoeas,
		ReportAverageLeakage,
		TherapiesAreMerged,
	}

	/// <summary>
	/// unknown is used when no index or mask-fit value could be computed.
	/// </summary>
	public enum ScoringId
	{
		unknown,
		good,
		moderate,
		bad,
	}
}
