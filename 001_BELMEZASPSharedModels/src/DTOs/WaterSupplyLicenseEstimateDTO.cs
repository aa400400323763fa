/*
 * Summary of a license estimate: identifier, optional submission date, address line, tap size
 * entity, water use type as text and a nullable estimate amount.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP;

namespace BELMEZA.SP.Shared.Models.DTOs
{
    // Data Transfer Object For Water Supply License Estimates.

    public class WaterSupplyLicenseEstimateDTO
    {
        public Guid Id { get; set; }

        public DateTime? DateSubmitted { get; set; }

        public string PropertyAddressLine1 { get; set; }

        public TapSizeValue TapSizeValue { get; set; }

        public string WaterUseTypeValue { get; set; }

        public decimal? Estimate { get; set; }
    }
}
