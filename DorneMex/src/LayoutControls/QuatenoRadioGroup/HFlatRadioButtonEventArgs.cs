using System;

namespace DorneMex.LayoutControls.QuatenoRadioGroup
{
	/// <summary>
	/// Argumenten, die übergeben werden, wenn ein Event vom radioButton übergeben wird.
	/// </summary>
	public class HFlatRadioButtonEventArgs : EventArgs
	{
		private readonly HFlatRadioButton _radioButton;

		/// <summary>
		/// Konstruktor für HFlatRadioButtonEventArgs.
		/// </summary>
		/// <param name="radioButton">Radiobutton.</param>
		public HFlatRadioButtonEventArgs(HFlatRadioButton radioButton)
		{
			// The button is stored as given. Null is accepted, and the group's NameChanged handler
			// checks for it.
			_radioButton = radioButton;
		}

		/// <summary>
		/// Radiobutton des Events.
		/// </summary>
		public HFlatRadioButton RadioButton
		{
			get { return _radioButton; }
		}
	}
}
