/*
 * Ordered string lookup rows for the non-potable water use type an application can select.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterUseNonPotableTypeOfUseValue : OrderedStringValueTableBase
    {
    }
}
