// Stand-in for Azure AD B2C sign-in: signs in one local user whose claims come from the client's settings.
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Stubs.SignIn
{
    /// <summary>
    /// The app's authentication state and the service behind RemoteAuthenticatorView in one. Signing in
    /// sets a flag in sessionStorage, so a reload keeps the user; signing out removes it. The user's
    /// claims are the "UserClaims" settings section, one claim per key. WebAssembly's JS runtime is
    /// in-process, so the flag is read and written synchronously and the state is never pending.
    /// </summary>
    public class LocalSignInService : AuthenticationStateProvider, IRemoteAuthenticationService<RemoteAuthenticationState>
    {
        private const string SignedInKey = "sp.signedIn";

        private readonly IJSInProcessRuntime _jsRuntime;
        private readonly IConfiguration _configuration;
        private bool? _isSignedIn;

        public LocalSignInService(IJSRuntime jsRuntime, IConfiguration configuration)
        {
            _jsRuntime = (IJSInProcessRuntime)jsRuntime;
            _configuration = configuration;
        }

        public override Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            _isSignedIn ??= _jsRuntime.Invoke<string?>("sessionStorage.getItem", SignedInKey) == "true";

            var identity = _isSignedIn.Value
                ? new ClaimsIdentity(_configuration.GetSection("UserClaims").GetChildren().Select(claim => new Claim(claim.Key, claim.Value ?? string.Empty)), "local", "name", "role")
                : new ClaimsIdentity();

            return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(identity)));
        }

        public Task<RemoteAuthenticationResult<RemoteAuthenticationState>> SignInAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context) => SetSignedIn(true, context.State);

        public Task<RemoteAuthenticationResult<RemoteAuthenticationState>> SignOutAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context) => SetSignedIn(false, context.State);

        /// <summary>
        /// Nothing redirects away, so a callback has nothing to complete: it succeeds and goes home.
        /// </summary>
        public Task<RemoteAuthenticationResult<RemoteAuthenticationState>> CompleteSignInAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context) => Task.FromResult(new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success });

        public Task<RemoteAuthenticationResult<RemoteAuthenticationState>> CompleteSignOutAsync(RemoteAuthenticationContext<RemoteAuthenticationState> context) => CompleteSignInAsync(context);

        /// <summary>
        /// The API stand-in takes no token, and nothing in the client asks for one.
        /// </summary>
        public ValueTask<AccessTokenResult> RequestAccessToken() => throw new NotSupportedException("The sign-in stand-in issues no access tokens.");

        public ValueTask<AccessTokenResult> RequestAccessToken(AccessTokenRequestOptions options) => RequestAccessToken();

        private Task<RemoteAuthenticationResult<RemoteAuthenticationState>> SetSignedIn(bool isSignedIn, RemoteAuthenticationState? state)
        {
            if (isSignedIn)
            {
                _jsRuntime.InvokeVoid("sessionStorage.setItem", SignedInKey, "true");
            }
            else
            {
                _jsRuntime.InvokeVoid("sessionStorage.removeItem", SignedInKey);
            }

            _isSignedIn = isSignedIn;
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());

            return Task.FromResult(new RemoteAuthenticationResult<RemoteAuthenticationState> { Status = RemoteAuthenticationStatus.Success, State = state });
        }
    }
}
