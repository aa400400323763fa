/*
 * User profile model: a Guid object identifier plus display name, email, company, mailing address,
 * city, state, zip code and phone number, all strings.
 */
namespace BELMEZA.SP.Shared.Models.Azure.AzureAdB2C
{
    public class User
    {
        public Guid ObjectId { get; set; }
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
        public string Company { get; set; }
        public string MailingAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }    
        public string ZipCode { get; set; }
        public string PhoneNumber { get; set; }
    }
}
