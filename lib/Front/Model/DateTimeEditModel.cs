/*
 * Holds a date being edited, with shift, OK and Cancel commands supplied from outside. Setting
 * Date raises PropertyChanged every time, even for an equal value; the commands raise no
 * notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class DateTimeEditModel : IDateTimeEditModel
    {
        private DateTime date;

        public DateTimeEditModel(DateTime date)
        {
            this.date = date;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime Date
        {
            get { return date; }
            set
            {
                date = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Date)));
            }
        }

        public ICommand ShiftCommand { get; set; }

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }
    }
}
