/*
 * String lookup rows giving a file's type, such as the "Site Plan" value that validation checks.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterSupplyLicenseApplicationFileTypeValue : StringValueTableBase
    {
    }
}
