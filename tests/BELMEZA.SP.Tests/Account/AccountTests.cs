/*
 * Renders the account pages (change email, close account, sign out, the sign-in state fragment and
 * the user flow callback) on the shared portal context. Each test checks what the page shows,
 * where it navigates and what it changes in Store. The constructor adds a LogCapture provider to
 * the Api host's logger factory before the test body runs, so the change-email test can read the
 * six-digit verification code from the logged lines. Navigation and sign-out state are read back
 * from the bUnit test doubles registered in Services.
 */
using System.Text.RegularExpressions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Web.RCL.Components.Account.ChangeEmail;
using BELMEZA.SP.Web.RCL.Components.Account.Close;
using BELMEZA.SP.Web.RCL.Components.Account.RemoteAuthenticationState;
using BELMEZA.SP.Web.RCL.Components.Account.SignOut;
using BELMEZA.SP.Web.RCL.Components.Account.UserFlowSharedCallback;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xunit;

namespace BELMEZA.SP.Tests.Account
{
    public class AccountTests : PortalContext
    {
        /// <summary>
        /// Each test instance has its own list, so a test only searches lines captured while it
        /// ran.
        /// </summary>
        private readonly LogCapture _log = new();

        public AccountTests()
        {
            Api.Services.GetRequiredService<ILoggerFactory>().AddProvider(_log);
        }

        private BunitNavigationManager Navigation => Services.GetRequiredService<BunitNavigationManager>();

        /// <summary>
        /// The cast only works while the registered SignOutSessionStateManager is the bUnit double;
        /// otherwise it throws.
        /// </summary>
        private bool SignedOut => ((BunitSignOutSessionStateManager)Services.GetRequiredService<SignOutSessionStateManager>()).IsSignedOut;

        /// <summary>
        /// Only the end of the URI is compared, so the base address does not matter.
        /// </summary>
        private void AssertWentToLogout() => Assert.EndsWith("/authentication/logout", Navigation.Uri);

        [Fact]
        public async Task J32_changes_the_sign_in_email_with_the_code_sent_to_it()
        {
            var page = Render<ChangeEmailComponent>();
            // WaitForAssertion retries until the input exists, so the test never acts on a render
            // that lacks it.
            page.WaitForAssertion(() => page.Find("#newEmail"));
            // Finds and acts on the renderer's thread, so a render still queued cannot come in between.
            Task Send(string email) => page.InvokeAsync(() =>
            {
                page.Find("#newEmail").Change(email);
                page.FindAll("button").First(b => b.TextContent == "Send verification code").Click();
            });
            Task Submit(string code) => page.InvokeAsync(() =>
            {
                // A null code leaves the field as it is, which tests the required-code check.
                if (code != null) page.Find("#verificationCode").Change(code);
                page.Find("form").Submit();
            });

            await Send("not an address");
            page.WaitForAssertion(() => Assert.Contains("New email is not a valid email address.", page.Markup));
            await Send("taken@example.com");
            page.WaitForAssertion(() => Assert.Contains("This email address is already in use.", page.Markup));

            // The padded address checks trimming: the confirmation line must show the address
            // without the spaces.
            await Send(" new.user@example.com ");
            page.WaitForAssertion(() => page.Find("#verificationCode"));
            Assert.Contains("Verifying email address: new.user@example.com", page.Markup);
            // Takes the last log line that mentions the new address and keeps its final six
            // digits; a line ending ": 123456" gives 123456.
            var code = Regex.Match(_log.Lines.Last(l => l.Contains("new.user@example.com")), @"\d{6}$").Value;

            // With no code entered, the required message must be on the page as soon as the submit
            // returns, without waiting.
            await Submit(null);
            Assert.Contains("Verification code is required", page.Markup);
            // Picks a code that always differs from the real one: 111111 only when the real code
            // is 000000.
            await Submit(code == "000000" ? "111111" : "000000");
            page.WaitForAssertion(() => Assert.Contains("That code is incorrect.", page.Markup));
            // A wrong code must leave the stored email unchanged.
            Assert.Equal("local.user@example.com", Store.AccountEmail);

            await Submit(code);
            // The correct code changes the email and then sends the user to logout.
            page.WaitForAssertion(AssertWentToLogout);
            Assert.Equal("new.user@example.com", Store.AccountEmail);
        }

        [Fact]
        public void J33_closing_the_account_removes_its_records_and_signs_out()
        {
            // One estimate and one submitted application, so the two zero counts after closing
            // show both kinds were removed.
            Store.AddEstimate(new WaterSupplyLicenseEstimate { PropertyAddressLine1 = "1 Elm St" });
            Store.SaveApplication(new WaterSupplyLicenseApplication { Id = Guid.NewGuid(), PropertyAddressLine1 = "2 Oak St" }, submit: true);
            var page = Render<CloseAccountComponent>();
            Assert.Contains("Are you sure you want to close your account?", page.Markup);
            // Choosing No is a plain link back to the site root.
            Assert.Equal("/", page.FindAll("a").Single(a => a.TextContent == "No").GetAttribute("href"));

            page.FindAll("button").First(b => b.TextContent == "Yes").Click();

            page.WaitForAssertion(AssertWentToLogout);
            Assert.True(SignedOut);
            Assert.Equal(0, Store.GetEstimatesPage(new() { PageSize = 5, PageIndex = 1 }).TotalRecordCount);
            Assert.Equal(0, Store.GetApplicationsPage(new() { PageSize = 5, PageIndex = 1 }).TotalRecordCount);
        }

        [Fact]
        public void J34_signing_out_shows_a_wait_message_then_logs_out()
        {
            var page = Render<SignOutOfAccountComponent>();

            // Checked right after the first render, before the logout navigation is awaited.
            Assert.Contains("Please wait, signing out...", page.Markup);
            page.WaitForAssertion(AssertWentToLogout);
            Assert.True(SignedOut);
        }

        [Fact]
        public void Sign_in_state_pages_show_their_messages_and_follow_the_b2c_codes_in_the_history_state()
        {
            // Renders the fragment with the given message; each flag not passed stays false.
            IRenderedComponent<UnifiedRenderFragment> State(string message, bool completing = false, bool failed = false, bool loggingOut = false) =>
                Render<UnifiedRenderFragment>(p => p.Add(c => c.Message, message).Add(c => c.IsCompletingLogin, completing)
                    .Add(c => c.IsLoginFailed, failed).Add(c => c.IsLoggingOut, loggingOut));

            Assert.Contains("centered-container", State("Signing out...", loggingOut: true).Markup);
            var completing = State("Checking login state...", completing: true);
            Assert.Contains("Stuck on this page?", completing.Markup);
            // The "Stuck on this page?" link points at the base URI.
            Assert.Equal(Navigation.BaseUri, completing.Find("li a").GetAttribute("href"));
            var failed = State("Login failed", failed: true);
            Assert.Contains("having trouble logging you in", failed.Markup);
            Assert.Equal(Navigation.BaseUri, failed.FindAll("a").Single(a => a.TextContent == "Sign In").GetAttribute("href"));

            // The error code is carried in the history entry state, which the fragment reads when
            // it renders.
            Navigation.NavigateTo("authentication/login-failed", new NavigationOptions { HistoryEntryState = "AADB2C90157: too many attempts" });
            // With this code the page stays put and offers Sign In.
            Assert.Contains("Sign In", State("Login failed").Markup);
            Navigation.NavigateTo("authentication/login-failed", new NavigationOptions { HistoryEntryState = "AADB2C90091: the user has cancelled" });
            // With this code, rendering alone moves the user to the login page.
            State("Login failed");
            Assert.EndsWith("/authentication/login", Navigation.Uri);
        }

        [Fact]
        public void The_user_flow_callback_goes_home_unless_it_carries_an_error_other_than_access_denied()
        {
            // Navigates to the callback with the given query, renders the component and returns
            // the path and query where navigation ends up.
            string Callback(string query)
            {
                Navigation.NavigateTo("authentication/userflowcallback?" + query);
                Render<UserFlowSharedCallbackComponent>();
                return new Uri(Navigation.Uri).PathAndQuery;
            }

            Assert.Equal("/", Callback("state=12345"));
            // access_denied counts like no error: a matching state still goes home.
            Assert.Equal("/", Callback("state=12345&error=access_denied"));
            // With a different state the component does not navigate, so the URI is still the one
            // the helper set.
            Assert.Equal("/authentication/userflowcallback?state=other&error=server_error", Callback("state=other&error=server_error"));
            // A matching state with any other error goes to /error.
            Assert.Equal("/error", Callback("state=12345&error=server_error&error_description=boom"));
            // History.First is the newest entry, the /error navigation, and it must force a full
            // page load.
            Assert.True(Navigation.History.First().Options.ForceLoad);
        }

        /// <summary>
        /// Keeps what the API stand-in logs, where it writes the change email verification code.
        /// </summary>
        private sealed class LogCapture : ILoggerProvider, ILogger
        {
            public List<string> Lines { get; } = new();

            /// <summary>
            /// One instance serves every category, so all log output lands in Lines.
            /// </summary>
            public ILogger CreateLogger(string categoryName) => this;

            /// <summary>
            /// Scopes are ignored.
            /// </summary>
            public IDisposable BeginScope<TState>(TState state) => null;

            public bool IsEnabled(LogLevel logLevel) => true;

            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            {
                // The lock guards against logging from more than one thread at once; only the
                // formatted message is kept, and level, event id and exception are dropped.
                lock (Lines) Lines.Add(formatter(state, exception));
            }

            public void Dispose() { }
        }
    }
}
