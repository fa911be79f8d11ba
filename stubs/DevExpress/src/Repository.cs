// Stand-in for DevExpress.XtraEditors.Repository (DevExpress is not available here): the
// properties of a DateEdit that easySET's LogEntriesNavigationPanel sets.
using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : ISupportInitialize
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Properties of a DateEdit. MinValue and MaxValue limit the dates of the owner's calendar;
    /// the appearance font and colour are handed to the owner when the initialisation ends.
    /// </summary>
    public class RepositoryItemDateEdit : ISupportInitialize
    {
        private readonly DateEdit _owner;

        public RepositoryItemDateEdit(DateEdit owner)
        {
            _owner = owner;
        }

        public DefaultBoolean AllowNullInput { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public bool HighlightHolidays { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ShowToday { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();

        public event CancelEventHandler QueryPopUp;

        /// <summary>
        /// Earliest date the user may pick. A value above the current latest date moves that
        /// one up as well.
        /// </summary>
        public DateTime MinValue
        {
            get { return _owner.MinDate; }
            set
            {
                if (value > _owner.MaxDate)
                {
                    _owner.MaxDate = value;
                }
                _owner.MinDate = value;
            }
        }

        /// <summary>
        /// Latest date the user may pick. A value below the current earliest date moves that
        /// one down as well.
        /// </summary>
        public DateTime MaxValue
        {
            get { return _owner.MaxDate; }
            set
            {
                if (value < _owner.MinDate)
                {
                    _owner.MinDate = value;
                }
                _owner.MaxDate = value;
            }
        }

        internal void RaiseQueryPopUp(CancelEventArgs e)
        {
            QueryPopUp?.Invoke(_owner, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null)
            {
                _owner.Font = Appearance.Font;
            }
            if (Appearance.Options.UseForeColor)
            {
                _owner.ForeColor = Appearance.ForeColor;
                _owner.CalendarForeColor = Appearance.ForeColor;
            }
        }
    }
}
