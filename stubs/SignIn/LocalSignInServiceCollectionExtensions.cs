// Stand-in for Azure AD B2C sign-in: registers the local sign-in in place of the B2C (MSAL) one.
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.DependencyInjection;

namespace BELMEZA.SP.Stubs.SignIn
{
    public static class LocalSignInServiceCollectionExtensions
    {
        /// <summary>
        /// Makes <see cref="LocalSignInService"/> the authentication state provider, then lets the
        /// package register what RemoteAuthenticatorView needs around it (the service cast from that
        /// provider, the default authentication/… paths, SignOutSessionStateManager). The provider
        /// options type is required by the call but unused: no provider sits behind it.
        /// </summary>
        public static IServiceCollection AddLocalSignIn(this IServiceCollection services)
        {
            services.AddScoped<AuthenticationStateProvider, LocalSignInService>();
            services.AddRemoteAuthentication<RemoteAuthenticationState, RemoteUserAccount, OidcProviderOptions>();

            return services;
        }
    }
}
