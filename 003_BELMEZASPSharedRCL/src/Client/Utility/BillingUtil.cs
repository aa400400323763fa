using System.Globalization;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Extensions;
using BELMEZA.SP.Shared.Models.Domain.CCB;

namespace BELMEZA.SP.Shared.Client.Utility
{
    /// <summary>
    /// Display texts for a record's bill: its payment status, a line about the bill or payment,
    /// and the names of downloaded bills and receipts.
    /// </summary>
    public static class BillingUtil
    {
        public static string GetPaymentStatusText(PaymentStatus paymentStatus)
        {
            return paymentStatus switch
            {
                PaymentStatus.Not_Said_Due => "Not Yet Due",
                PaymentStatus.Paid_In_Full => "Paid in Full",
                PaymentStatus.Processing => "Processing Payment",
                PaymentStatus.Outstanding_Balance => "Outstanding Balance",
                PaymentStatus.Outstanding_Balance_Due => "Outstanding Balance Due",
                _ => "Unknown"
            };
        }

        /// <summary>
        /// Empty when the status has nothing to add or the bill or payment it speaks of is missing.
        /// </summary>
        public static string GetPaymentStatusDescription(PaymentStatus paymentStatus, Bill bill, Payment payment)
        {
            return paymentStatus switch
            {
                PaymentStatus.Not_Said_Due or PaymentStatus.Outstanding_Balance_Due when bill is not null
                    => $"{bill.Amount.FormatToCurrency()} due {FormatDate(bill.DueDate)}",
                PaymentStatus.Paid_In_Full or PaymentStatus.Processing when payment is not null
                    => $"{payment.Amount.FormatToCurrency()} paid {FormatDate(payment.Date)}",
                PaymentStatus.Outstanding_Balance => "Your payment was returned.",
                _ => string.Empty
            };
        }

        /// <summary>
        /// For example "BELMEZA Water Supply License Application - 1 Main St - Bill.pdf"; the
        /// address part is left out when no address is given.
        /// </summary>
        public static string GetDownloadFilename(ApplicationType applicationType, DownloadFileType downloadFileType, string propertyAddressLine1)
        {
            string filename = applicationType == ApplicationType.StubInPermitApplication
                ? "BELMEZA Stub-in Permit Application"
                : "BELMEZA Water Supply License Application";

            if (!string.IsNullOrEmpty(propertyAddressLine1))
            {
                filename += " - " + propertyAddressLine1;
            }

            return filename + " - " + downloadFileType + ".pdf";
        }

        private static string FormatDate(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
