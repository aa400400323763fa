/*
 * Contract for applications tied to an account number and customer id.
 */
namespace BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces
{
    public interface IApplication
    {
        string AccountNumber { get; set; }
        string CustomerId { get; set; }
    }
}
