using System;
using System.Windows;

namespace Brarovo.Front.Pages.PaymentPage
{
    /// <summary>
    /// The payment page: the payment types, the sums and the Pay button.
    /// </summary>
    public partial class PaymentPageView
    {
        public PaymentPageView()
        {
            InitializeComponent();
        }

        public event Action PayClick;

        /// <summary>
        /// The payment types list shows only the types the filter lets through.
        /// </summary>
        public void Initialize(Predicate<object> filter)
        {
            paymentTypes.Items.Filter = filter;
        }

        public void Uninitialize()
        {
            paymentTypes.Items.Filter = null;
        }

        private void OnPayClick(object sender, RoutedEventArgs e)
        {
            PayClick?.Invoke();
        }
    }
}
