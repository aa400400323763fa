/*
 * Plain holder of an account number, a customer ID and a decimal bill amount, with no logic.
 */
namespace BELMEZA.SP.Web.RCL.Components.Shared.Modals.CallbackArgs
{
    public class PayBillModalCallbackArgs
    {
        public string AccountNumber { get; set; }

        public string CustomerID { get; set; }
        
        public decimal BillAmount { get; set; }
    }
}
