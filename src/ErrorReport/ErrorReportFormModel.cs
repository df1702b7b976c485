using System.Linq.Expressions;
using System.Windows;
using Brarovo.Front.Common.MVCFramework;

namespace Brarovo.Front.Main.ErrorReport
{
    /// <summary>
    /// Модель формы сообщения об ошибке.
    /// </summary>
    internal sealed class ErrorReportFormModel : ModelBase<ErrorReportFormModel>
    {
        /// <summary>
        /// Описание/комментарий к ошибке.
        /// </summary>
        public string Comments
        {
            // Comments is a dependency property so the form can bind to it; the other members are
            // plain properties with no change notification.
            get { return (string)GetValue(CommentsProperty); }
            set { SetValue(CommentsProperty, value); }
        }
        public static readonly DependencyProperty CommentsProperty = Register<string>(o => o.Comments);
        
        /// <summary>
        /// Информация об исключении.
        /// </summary>
        public string UnhandledException { get; set; }

        public string PreviousSteps { get; set; }

        /// <summary>
        /// Код ошибки ('.NET Framework Error HResult').
        /// </summary>
        public int HResult { get; set; }

        public bool CanExit { get; set; }
    }
}
