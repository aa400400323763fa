/*
 * Flattened view of a water supply license application: identifiers, optional submission date,
 * address line, water use type as text, current and payment status, plus billing account, bill,
 * payment and messages.
 */
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Domain.CCB;

namespace BELMEZA.SP.Shared.Models.DTOs
{
    // Data Transfer Object For Water Supply License Applications.

    public class WaterSupplyLicenseApplicationDTO
    {
        public Guid Id { get; set; }

        public DateTime? DateSubmitted { get; set; }

        public string ProjectId { get; set; }

        public string PropertyAddressLine1 { get; set; }

        public string WaterUseTypeValue { get; set; }

        public WaterSupplyLicenseApplicationStatus CurrentWaterSupplyLicenseApplicationStatus { get; set; }

        public PaymentStatus PaymentStatus { get; set; }
        public string AccountNumber { get; set; }
        public string CustomerId { get; set; }
        public Bill Bill { get; set; }
        public Payment Payment { get; set; }
        /// <summary>
        /// Starts as an empty list, so readers can iterate it without a null check unless it is set
        /// to null.
        /// </summary>
        public ICollection<WaterSupplyLicenseApplicationMessage> WaterSupplyLicenseApplicationMessages { get; set; } = new List<WaterSupplyLicenseApplicationMessage>();
    }
}
