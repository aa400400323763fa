/*
 * Contract for billing records that link an account and customer to a bill and payment.
 */
using BELMEZA.SP.Shared.Models.Domain.CCB;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces
{
    public interface IBilling
    {
        string AccountNumber { get; set; }
        string CustomerId { get; set; }
        Bill Bill { get; set; }
        Payment Payment { get; set; }
    }
}
