/*
 * Caches the current ClaimsPrincipal from the AuthenticationStateProvider. It loads the principal
 * once at construction and replaces it on each authentication change. Each profile property reads
 * the value of the first claim of a fixed type.
 */
using System.Security.Claims;
using BELMEZA.SP.Web.Shared.State.Interfaces;
using Microsoft.AspNetCore.Components.Authorization;

namespace BELMEZA.SP.Web.Shared.State
{
    /// <summary>
    /// Reads the profile claims of whoever is signed in now.
    /// </summary>
    public class UserClaim : IUserClaim
    {
        /// <summary>
        /// Empty until the first state arrives, so early reads give null instead of throwing.
        /// </summary>
        private ClaimsPrincipal _user = new();

        public UserClaim(AuthenticationStateProvider authenticationStateProvider)
        {
            // Keeps the cached user current across sign-in and sign-out.
            authenticationStateProvider.AuthenticationStateChanged += async task => _user = (await task).User;
            _ = Load(authenticationStateProvider.GetAuthenticationStateAsync());
        }

        private async Task Load(Task<AuthenticationState> authenticationState) => _user = (await authenticationState).User;

        private string Claim(string type) => _user.FindFirst(type)?.Value;

        public string Name => Claim("name");

        public string Company => Claim("company");

        public string StreetAddress => Claim("streetAddress");

        public string City => Claim("city");

        public string State => Claim("state");

        public string PostalCode => Claim("postalCode");

        public string PhoneNumber => Claim("phoneNumber");
    }
}
