namespace BELMEZA.SP.Web.Shared.State.Interfaces
{
    /// <summary>
    /// The signed-in person's profile, read from their claims.
    /// </summary>
    public interface IUserClaim
    {
        string Name { get; }

        string Company { get; }

        string StreetAddress { get; }

        string City { get; }

        string State { get; }

        string PostalCode { get; }

        string PhoneNumber { get; }
    }
}
