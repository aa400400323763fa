/*
 * Adds an integer Order column to IntValueTableBase rows.
 */
namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Base
{
    public abstract class OrderedIntValueTableBase : IntValueTableBase
    {
        public int Order { get; set; }
    }
}
