/*
 * Ordered string lookup rows for water use type; application validation matches the "Fire
 * protection only" value.
 */
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP
{
    public class WaterUseTypeValue : OrderedStringValueTableBase
    {
    }
}
