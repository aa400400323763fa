/*
 * Ordered string lookup rows that file status entries point to.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationFileStatusValue : OrderedStringValueTableBase
    {
    }
}
