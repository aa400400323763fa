/*
 * Seeds submitted water supply license applications or stub-in permits in Store, renders the home
 * list or the stub-in list, and drives the bill actions in each row. Those actions are paying
 * through the Speedpay launch script, downloading bill and receipt PDFs through the JS download
 * helper, and opening the returned-payment notice. Most tests run for both list kinds through a
 * stubIn flag, with Seed, Billed and RenderList picking the matching record type and component. JS
 * calls are read back from bUnit's JSInterop invocation log. The last test renders
 * ApplicationCardTools alone to check when Pay Bill is wired up.
 */
using System.Text;
using AngleSharp.Dom;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Web.RCL.Components.Home;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications;
using BELMEZA.SP.Web.RCL.Components.StubInPermitApplications.Applications.Tools;
using Bunit;
using Bunit.Rendering;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Xunit;

namespace BELMEZA.SP.Tests.Billing
{
    /// <summary>
    /// Bills and payments on the application list (home) and the stub-in permit list.
    /// </summary>
    public class BillingTests : PortalContext
    {
        /// <summary>
        /// Bytes starting with %PDF, used as a paid record's receipt and compared byte for byte
        /// when it is downloaded.
        /// </summary>
        private static readonly byte[] Receipt = Encoding.ASCII.GetBytes("%PDF-1.4 receipt");

        /// <summary>
        /// A submitted record, which the stand-in bills.
        /// </summary>
        private Guid Seed(bool stubIn)
        {
            var id = Guid.NewGuid();
            if (stubIn) Store.AddStubIn(new StubInPermitApplication { Id = id, Filename = "permit.pdf", OwnerOrAgentName = "Al Owner" });
            else Store.SaveApplication(new WaterSupplyLicenseApplication { Id = id, PropertyAddressLine1 = "1 Main St" }, submit: true);
            return id;
        }

        /// <summary>
        /// Returns either record kind as IBilling, so tests read AccountNumber, CustomerId and Bill
        /// the same way for both.
        /// </summary>
        private IBilling Billed(bool stubIn, Guid id) => stubIn ? Store.GetStubIn(id) : Store.GetApplication(id);

        private IRenderedComponent<ContainerFragment> RenderList(bool stubIn, int records)
        {
            // Renders the chosen component inside a render fragment, so one method returns the
            // same ContainerFragment type for both lists.
            var page = Render(b => { b.OpenComponent(0, stubIn ? typeof(StubInPermitApplicationsComponent) : typeof(HomeComponent)); b.CloseComponent(); });
            // Waits until the list has loaded the expected number of rows.
            page.WaitForAssertion(() => Assert.Equal(records, Rows(page).Count));
            return page;
        }

        private static IReadOnlyList<IElement> Rows(IRenderedComponent<ContainerFragment> page) => page.FindAll("tbody tr.datatable-row");

        /// <summary>
        /// Text is trimmed before matching; First throws if no link has that label.
        /// </summary>
        private static IElement NavLink(IEnumerable<IElement> links, string text) => links.First(a => a.TextContent.Trim() == text);

        private (string Name, byte[] File) LastDownload()
        {
            // Uses the newest call. Argument 0 is the file name and argument 1 a
            // DotNetStreamReference whose stream must be a MemoryStream for the cast to succeed.
            var arguments = JSInterop.Invocations["window.downloadFileFromStream"].Last().Arguments;
            return ((string)arguments[0], ((MemoryStream)((DotNetStreamReference)arguments[1]).Stream).ToArray());
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task J23_pays_an_unpaid_bill_on_the_payment_site(bool stubIn)
        {
            var billed = Billed(stubIn, Seed(stubIn));
            var page = RenderList(stubIn, 1);

            await page.Find("a[title='Pay Bill']").ClickAsync(new());
            Assert.True(ModalShown("payBillModal"));
            Assert.Equal("Pay Bill | $1,250.00", page.Find("#payBillModal .modal-title").TextContent);
            await page.Find("#payBillModal button.btn-primary").ClickAsync(new());

            var launch = JSInterop.Invocations["sp.launchSpeedpay"].Single().Arguments;
            // The launch receives, in order, the payment URL on the Api server, the record's
            // account number and customer id, the amount 1250 as a decimal, and a fixed string.
            Assert.Equal(new object[] { Api.Server.BaseAddress + "speedpay", billed.AccountNumber, billed.CustomerId, 1250m, "local-stand-in" }, launch.ToArray());
            // The modal is hidden again after the launch.
            Assert.True(ModalShown("payBillModal", show: false));
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task J24_downloads_the_bill_and_only_a_paid_bill_s_receipt(bool stubIn)
        {
            var unpaid = Seed(stubIn);
            // The second record is marked paid; the assertions below expect the unpaid one in row
            // 0 and the paid one in row 1.
            Store.MarkBillPaid(Seed(stubIn), Receipt);
            var page = RenderList(stubIn, 2);
            // The stub-in name has no address; the application name ends with its first address
            // line.
            var name = stubIn ? "BELMEZA Stub-in Permit Application" : "BELMEZA Water Supply License Application - 1 Main St";

            await NavLink(Rows(page)[0].QuerySelectorAll("a.navi-link"), "Download Bill").ClickAsync(new());
            Assert.Equal(name + " - Bill.pdf", LastDownload().Name);
            Assert.Equal(Billed(stubIn, unpaid).Bill.Image, LastDownload().File);
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(LastDownload().File));
            // An unpaid row's receipt link is marked Unavailable in its title.
            Assert.Equal("Unavailable", NavLink(Rows(page)[0].QuerySelectorAll("a.navi-link"), "Download Receipt").GetAttribute("title"));

            await NavLink(Rows(page)[1].QuerySelectorAll("a.navi-link"), "Download Receipt").ClickAsync(new());
            Assert.Equal(name + " - Receipt.pdf", LastDownload().Name);
            Assert.Equal(Receipt, LastDownload().File);
        }

        [Theory, InlineData(false), InlineData(true)]
        public async Task J25_a_returned_payment_opens_the_returned_payment_notice(bool stubIn)
        {
            // The Outstanding_Balance status makes the row show an Outstanding Balance link.
            Store.SetPaymentStatus(Seed(stubIn), PaymentStatus.Outstanding_Balance);
            var page = RenderList(stubIn, 1);

            await page.FindAll("a").First(a => a.TextContent == "Outstanding Balance").ClickAsync(new());
            Assert.True(ModalShown("returnedPaymentModal"));
            Assert.Contains("returned payments incur fees", page.Find("#returnedPaymentModal").TextContent);
        }

        [Fact]
        public async Task A_row_handed_another_record_shows_that_record_s_status_and_receipt()
        {
            Seed(true);
            Store.MarkBillPaid(Seed(true), Receipt);
            var page = RenderList(true, 2);

            // The header click reorders the rows, so each row now shows a different record than it
            // did on first render, and its status and receipt link must follow that record.
            await page.FindAll("th").First(th => th.TextContent.Trim() == "Date Submitted").ClickAsync(new());
            page.WaitForAssertion(() => Assert.Contains("Paid in Full", Rows(page)[0].TextContent));
            Assert.Contains("Not Yet Due", Rows(page)[1].TextContent);
            Assert.Equal("Unavailable", NavLink(Rows(page)[1].QuerySelectorAll("a.navi-link"), "Download Receipt").GetAttribute("title"));
        }

        [Theory]
        [InlineData(PaymentStatus.Not_Said_Due, "1234567890", "9876543210", 10, true)]
        [InlineData(PaymentStatus.Paid_In_Full, "1234567890", "9876543210", 10, false)]
        [InlineData(PaymentStatus.Processing, "1234567890", "9876543210", 10, false)]
        [InlineData(PaymentStatus.Not_Said_Due, null, "9876543210", 10, false)]
        [InlineData(PaymentStatus.Not_Said_Due, "1234567890", "", 10, false)]
        [InlineData(PaymentStatus.Not_Said_Due, "1234567890", "9876543210", 0, false)]
        public void Pay_bill_is_offered_only_for_an_unpaid_bill_with_an_amount_on_a_known_account(PaymentStatus status, string account, string customer, int amount, bool offered)
        {
            var tools = Render<ApplicationCardTools>(p => p.Add(t => t.IsTableView, true).Add(t => t.StubInPermitApplication,
                new StubInPermitApplication { PaymentStatus = status, AccountNumber = account, CustomerId = customer, Bill = new Bill { Amount = amount } }));

            // bUnit renders an attached click handler as a blazor:onclick attribute, so its
            // absence means the link does nothing; both the titled link and the Pay Bill navi-link
            // are checked.
            Assert.Equal(offered, tools.Find("a[title='Pay Bill']").HasAttribute("blazor:onclick"));
            Assert.Equal(offered, NavLink(tools.FindAll("a.navi-link"), "Pay Bill").HasAttribute("blazor:onclick"));
        }
    }
}
