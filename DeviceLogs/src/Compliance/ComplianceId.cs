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

		// Keys that easySET's compliance view names (appended, so no earlier value moves).
		LongRunCounter,
		ShockLongDelayedCounter,
		ShockShortDelayedCounter,
		ShortRunCounter,
		SingleShockLongCounter,
		SingleShockShortCounter,
		TherapyCounter,
		TherapyDetectionFactorSvt,
		TherapyDetectionFactorVt,
		TherapyRunDetected,

		// The view's rating rows on the scores: the therapy time as text, the therapy quality and
		// the mask fit with their rating icons; the entry of merged therapies.
		ComplianceOverallScore = ScoreTherapyTime,
		ComplianceTherapy = ScoreTherapyQuality,
		ComplianceCondition = ScoreMaskFit,
		ViewerMenuTherapyRunDetected = TherapiesAreMerged,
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

		// Ratings that easySET's compliance texts name (appended, so no earlier value moves).
		Nichts,
		ComplianceGoalReached,
		ComplianceGoalNotReached,
		UseTimeBelow_4h_max1Night,
		UseTimeBelow_4h_last7Nights,

		// The names easySET's compliance view uses for the ratings above.
		Unknown = unknown,
		Good = good,
		Moderate = moderate,
		Poor = bad,
	}
}
