/*
 * Adds an integer Order column to StringValueTableBase rows.
 */
namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class OrderedStringValueTableBase : StringValueTableBase
    {
        public int Order { get; set; }
    }
}
