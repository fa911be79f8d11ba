/*
 * Lists the categories that group translation entries. No values are given, so members are
 * numbered from 0 in declaration order: StartAndSearchView is 0 and TermsOfUseView is 28.
 */
namespace TaldaLix.Translation {
	/// <summary>
	/// Each Translation Entry of the Owner one of the Categories.
	/// </summary>
	public enum TranslationCategoryId
	{
		#region StartView

		/// <summary>
		/// Inserting or reordering members shifts the number of every later member, which matters
		/// wherever these values are stored as integers.
		/// </summary>
		StartAndSearchView,

		#endregion

		#region MainMenu
		MainMenu,

		#endregion

		#region ContinuousView

		ContinuousView,

		#endregion

		#region ParameterView

		ParameterView,

		#endregion

		#region DiscontinuousView

		DiscontinuousView,

		#endregion

		#region SettingsView

		SettingsView,

		#endregion

		#region PrintView

		PrintView,

		#endregion

		#region StatisticView       

		StatisticView,

		#endregion

		#region ParameterChangeView

		ParameterChangeView,

		#endregion

		#region ServiceView

		ServiceView,

		#endregion

		#region LoginView

		LoginView,

		#endregion

		#region PrintOut

		PrintOut,

		#endregion

		#region UpdateView

		UpdateView,

		#endregion

		#region MainView

		MainView,

		#endregion

		#region Settings

		/// <summary>
		/// Settings is a separate member from SettingsView, with value 14 against 5.
		/// </summary>
		Settings,

		#endregion

		#region DateAndTime
		DateAndTime,

		#endregion

		#region Patientdata

		Patientdata,

		#endregion

		#region Symbols

		Symbols,

		#endregion

		#region CommonText

		CommonText,

		#endregion

		#region Events

		Events,

		#endregion

		#region Counter

		Counter,

		#endregion

		#region Statistics

		Statistics,

		#endregion

		#region PerformanceView

        PerformanceView,

		#endregion

		#region SystemView

		SystemView,

		#endregion

		#region InfoView

		InfoView,

		#endregion

		#region TutorialsView

		TutorialsView,

		#endregion

		#region HelpView

		HelpView,

		#endregion

		#region ContactView

        ContactView,

        #endregion

        #region TermsOfUseView

        /// <summary>
        /// The last member, with value 28. Adding new members after it keeps every existing number
        /// unchanged.
        /// </summary>
        TermsOfUseView

        #endregion
    }
}
