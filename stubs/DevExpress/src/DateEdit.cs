// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress is not available here): a
// DateTimePicker with only the members that easySET's LogEntriesNavigationPanel uses. The date
// is picked in the DateTimePicker's own calendar, which cannot be drawn by the owner, so DrawItem
// is never raised and the calendar shows no custom day marks.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            Properties = new RepositoryItemDateEdit(this);
            ValueChanged += (sender, e) => DateTimeChanged?.Invoke(this, EventArgs.Empty);
            DropDown += (sender, e) => Properties.RaiseQueryPopUp(new CancelEventArgs());
            CloseUp += (sender, e) => Closed?.Invoke(this, new ClosedEventArgs());
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemDateEdit Properties { get; private set; }

        /// <summary>
        /// The edited date. A date outside the allowed range widens the range, as a date set by
        /// code is taken as it is.
        /// </summary>
        public DateTime DateTime
        {
            get { return Value; }
            set
            {
                if (value > MaxDate)
                {
                    MaxDate = value;
                }
                if (value < MinDate)
                {
                    MinDate = value;
                }
                Value = value;
            }
        }

        /// <summary>
        /// The edit value as an object; null leaves the date as it is, because the picker always
        /// holds one.
        /// </summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                {
                    DateTime = (DateTime)value;
                }
            }
        }

        public bool ShowToolTips { get; set; }

        public event EventHandler DateTimeChanged;

        public event ClosedEventHandler Closed;

        public event CustomDrawDayNumberCellEventHandler DrawItem;
    }
}
