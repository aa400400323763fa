// Stand-in for the portal's web API: every endpoint the client calls, over an in-memory store, for local runs and tests.
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Security.Cryptography;
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.StubInPermitApplication.Response;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Response;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response;
using BELMEZA.SP.Shared.Models.Api.Validation;
using BELMEZA.SP.Stubs.WebApi;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Account.Response;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Configuration.Response;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.Email.Response;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.StaticFiles;
using ApplicationPageRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request.GetPagedForPortalUserRequest;
using ApplicationSummaryRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request.GetRecordSummaryFormRequest;
using ApplicationSummaryResponse = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response.GetRecordSummaryFormResponse;
using EstimatePageRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request.GetPagedForPortalUserRequest;
using EstimateSummaryRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request.GetRecordSummaryFormRequest;
using EstimateSummaryResponse = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response.GetRecordSummaryFormResponse;
using StubInPageRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request.GetPagedForPortalUserRequest;
using StubInSummaryRequest = BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request.GetRecordSummaryFormRequest;
using StubInSummaryResponse = BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Response.GetRecordSummaryFormResponse;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<Store>();
builder.Services.AddSingleton<IDataProtectionProvider, EphemeralDataProtectionProvider>();
builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.WithOrigins(builder.Configuration.GetSection("Cors:Origins").Get<string[]>() ?? []).AllowAnyHeader().AllowAnyMethod()));

var app = builder.Build();
app.UseCors();

// ConfigurationController
app.MapGet("configuration/valuesforclient", (IConfiguration configuration) => new GetConfigurationValuesForClientResponse
{
    CountyValues = Lookups.Counties, PropertyRoles = Lookups.PropertyRoles, NoYesUnsureAnswerValues = Lookups.NoYesUnsureAnswers,
    ResponseTimes = Lookups.ResponseTimes, States = Lookups.States, TapSizeValues = Lookups.TapSizes,
    WaterSupplyLicenseApplicationFileStatusValues = Lookups.FileStatuses, WaterSupplyLicenseApplicationFileTypeValues = Lookups.FileTypes,
    WaterSupplyLicenseApplicationStatusValues = Lookups.Statuses, WaterUseTypeValues = Lookups.WaterUseTypes,
    WaterUseNonPotableTypeOfUseValues = Lookups.NonPotableTypesOfUse, SS = configuration["Speedpay:SS"],
});

// WaterSupplyLicenseApplicationController
var applications = app.MapGroup("watersupplylicenseapplication");
applications.MapPost("getpagedforportaluser", (ApplicationPageRequest request, Store store) => store.GetApplicationsPage(request));
applications.MapPost("getbyid", (GetWaterSupplyLicenseApplicationByIdRequest request, Store store) =>
    OkOrNotFound(store.GetApplication(request.WaterSupplyLicenseApplicationId), a => new GetWaterSupplyLicenseApplicationByIdResponse { WaterSupplyLicenseApplication = a }));
applications.MapPost("save", (SaveWaterSupplyLicenseApplicationRequest request, Store store) => { store.SaveApplication(request.WaterSupplyLicenseApplication, submit: false); });
applications.MapPost("submit", (SubmitWaterSupplyLicenseApplicationRequest request, Store store) => { store.SaveApplication(request.WaterSupplyLicenseApplication, submit: true); });
applications.MapPost("saveapplicationaccessrequest", (SaveApplicationAccessRequestRequest request, Store store, ILogger<Store> logger) =>
{
    if (Validate(request) is { } badRequest) return Results.BadRequest(badRequest);
    store.AddAccessRequest(request);
    logger.LogInformation("Access requested to the application at {Address}, submitted by {Name}.", request.PropertyAddressLine1, request.NameOfPersonWhoSubmitted);
    return Results.Ok();
});
applications.MapPost("getrecordsummaryform", (ApplicationSummaryRequest request, Store store) =>
    OkOrNotFound(store.GetApplication(request.WaterSupplyLicenseApplicationId), a => new ApplicationSummaryResponse
    {
        RecordSummaryForm = Pdf.FromRecord("Water Supply License Application", a, ("Status", a.CurrentWaterSupplyLicenseApplicationStatusValue)),
    }));
applications.MapPost("getacknowledgmentform", (GetAcknowledgmentFormRequest request, Store store) =>
    OkOrNotFound(store.GetApplication(request.WaterSupplyLicenseApplicationId), a => new GetAcknowledgmentFormResponse
    {
        AcknowledgmentForm = Pdf.Write(request.AcknowledgmentType == BELMEZA.SP.Shared.Enums.AcknowledgmentType.Distributor
            ? "Distributor Acknowledgment" : "Participation Equivalent Allocation Acknowledgment",
            [("Property address", a.PropertyAddressLine1), ("City", a.PropertyAddressCity), ("Project id", a.ProjectId),
             ("Property owner", a.PropertyOwnerName), ("Signature", "______________________________"), ("Date", "______________")]),
    }));
applications.MapDelete("{id:guid}", (Guid id, Store store) => store.DeleteApplication(id) ? Results.Ok() : Results.NotFound());

// WaterSupplyLicenseApplicationFileController
var files = app.MapGroup("watersupplylicenseapplicationfile");
files.MapPost("uploadchunk/{applicationId:guid}/{fileTypeValueId:guid}/{temporaryFileId:guid}",
    (Guid applicationId, Guid fileTypeValueId, Guid temporaryFileId, WaterSupplyLicenseApplicationFileChunkRequest request, Store store) =>
        UploadChunk(request, temporaryFileId, store, bytes => store.AddApplicationFile(applicationId, fileTypeValueId, request.FileName, bytes, temporaryFileId)));
files.MapPost("delete", (DeleteWaterSupplyLicenseApplicationFileRequest request, Store store) => store.DeleteApplicationFile(request.WaterSupplyLicenseApplicationFileId) ? Results.Ok() : Results.NotFound());
files.MapPost("getdownloadurl", (GetWaterSupplyLicenseApplicationFileDownloadUrlRequest request, Store store, HttpRequest http) =>
    Results.Json(store.GetFile(request.FileName ?? "") == null ? ""
        : $"{http.Scheme}://{http.Host}{http.PathBase}/watersupplylicenseapplicationfile/get?FileName={Uri.EscapeDataString(request.FileName)}"));
files.MapGet("get", ([AsParameters] GetWaterSupplyLicenseApplicationFileRequest request, Store store) =>
    store.GetFile(request.FileName) is { } bytes
        ? Results.File(bytes, new FileExtensionContentTypeProvider().TryGetContentType(request.FileName, out var type) ? type : "application/octet-stream", request.FileName)
        : Results.NotFound());

// StubInPermitApplicationController and StubInPermitApplicationFileController
var stubIns = app.MapGroup("stubinpermitapplication");
stubIns.MapPost("getpagedforportaluser", (StubInPageRequest request, Store store) => store.GetStubInsPage(request));
app.MapPost("stubinpermitapplicationfile/uploadchunk/{temporaryFileId:guid}", (Guid temporaryFileId, WaterSupplyLicenseApplicationFileChunkRequest request, Store store) =>
    UploadChunk(request, temporaryFileId, store, bytes => store.SetPendingStubInFile(temporaryFileId, bytes)));
stubIns.MapPost("add", (AddStubInPermitApplicationRequest request, Store store) => { store.AddStubIn(request.StubInPermitApplication); });
stubIns.MapPost("getbyid", (GetStubInPermitApplicationByIdRequest request, Store store) =>
    OkOrNotFound(store.GetStubIn(request.StubInPermitApplicationId), s => new GetStubInPermitApplicationByIdResponse { StubInPermitApplication = s }));
stubIns.MapPost("getrecordsummaryform", (StubInSummaryRequest request, Store store) =>
    OkOrNotFound(store.GetStubIn(request.StubInPermitApplicationId), s => new StubInSummaryResponse
    {
        RecordSummaryForm = Pdf.FromRecord("Stub-in Permit Application", s, ("Application file", s.FilenameAndExtension)),
    }));
stubIns.MapDelete("{id:guid}", (Guid id, Store store) => store.DeleteStubIn(id) ? Results.Ok() : Results.NotFound());

// WaterSupplyLicenseEstimateController
var estimates = app.MapGroup("watersupplylicenseestimate");
estimates.MapPost("getpagedforportaluser", (EstimatePageRequest request, Store store) => store.GetEstimatesPage(request));
estimates.MapPost("add", (AddWaterSupplyLicenseEstimateRequest request, Store store) => { store.AddEstimate(request.WaterSupplyLicenseEstimate); });
estimates.MapPost("getbyid", (GetWaterSupplyLicenseEstimateByIdRequest request, Store store) =>
    OkOrNotFound(store.GetEstimate(request.WaterSupplyLicenseEstimateId), e => new GetWaterSupplyLicenseEstimateByIdResponse { WaterSupplyLicenseEstimate = e }));
estimates.MapPost("getrecordsummaryform", (EstimateSummaryRequest request, Store store) =>
    OkOrNotFound(store.GetEstimate(request.WaterSupplyLicenseEstimateId), e => new EstimateSummaryResponse
    {
        RecordSummaryForm = Pdf.FromRecord("Water Supply License Estimate", e, ("Estimate", e.Estimate?.ToString("0.00") ?? "[pending]")),
        PropertyAddressLine1 = e.PropertyAddressLine1,
    }));
estimates.MapDelete("{id:guid}", (Guid id, Store store) => store.DeleteEstimate(id) ? Results.Ok() : Results.NotFound());

// EmailController and AccountController: the verification code is written to the log in place of an e-mail.
app.MapPost("email/sendChangeEmailVerificationCodeEmail", (SendChangeEmailVerificationCodeEmailRequest request, Store store, IConfiguration configuration,
    IDataProtectionProvider dataProtection, ILogger<Store> logger) =>
{
    var emailsInUse = (configuration.GetSection("Account:EmailsInUse").Get<string[]>() ?? []).Append(store.AccountEmail);
    if (emailsInUse.Contains(request.NewEmail?.Trim(), StringComparer.OrdinalIgnoreCase))
        return Results.BadRequest(new SendChangeEmailVerificationCodeEmailResponse { EmailAddressIsAlreadyInUse = true });
    var code = RandomNumberGenerator.GetInt32(1_000_000).ToString("D6");
    logger.LogInformation("Change email verification code for {Email}: {Code}", request.NewEmail, code);
    var protector = dataProtection.CreateProtector("ChangeEmail");
    return Results.Ok(new SendChangeEmailVerificationCodeEmailResponse { EncryptedValidVerificationCode = protector.Protect(code), EncryptedNewEmail = protector.Protect(request.NewEmail.Trim()) });
});
app.MapPost("account/changeEmail", (ChangeEmailRequest request, Store store, IDataProtectionProvider dataProtection) =>
{
    var protector = dataProtection.CreateProtector("ChangeEmail");
    try
    {
        if (protector.Unprotect(request.EncryptedValidVerificationCode) == request.VerficationCodeInput?.Trim())
        {
            store.AccountEmail = protector.Unprotect(request.EncryptedNewEmail);
            return Results.Ok(new ChangeEmailResponse());
        }
    }
    catch (CryptographicException) { }
    return Results.BadRequest(new ChangeEmailResponse { VerificationCodeInputIsIncorrect = true });
});
app.MapDelete("account", (Store store) => store.DeleteAccountRecords());

// The payment site (Speedpay): takes no payment.
app.MapGet("speedpay", (string? account, string? customer, string? amount) => Results.Content(
    $"<!DOCTYPE html><html><head><title>Payment site stand-in</title></head><body><h1>Payment site stand-in: no payment was taken.</h1>"
    + $"<p>Account {WebUtility.HtmlEncode(account)}, customer {WebUtility.HtmlEncode(customer)}, amount {WebUtility.HtmlEncode(amount)}.</p></body></html>", "text/html"));

app.Run();

// Checks the attributes and IValidatableObject rules of the model and of each nested model (whose
// field names get the prefix); null when all pass.
static BadRequestResponse? Validate(object model, params (string Prefix, object? Model)[] nested)
{
    var results = new List<(string Prefix, ValidationResult Result)>();
    foreach (var (prefix, item) in nested.Prepend((Prefix: "", Model: (object?)model)).Where(n => n.Model != null))
    {
        var itemResults = new List<ValidationResult>();
        try { Validator.TryValidateObject(item!, new ValidationContext(item!), itemResults, validateAllProperties: true); }
        catch (InvalidDataException) { itemResults.Add(new ValidationResult("Buffer is not GZip data.", ["Buffer"])); }
        results.AddRange(itemResults.Select(r => (prefix, r)));
    }
    return results.Count == 0 ? null : new BadRequestResponse
    {
        Title = "One or more validation errors occurred.",
        Exceptions = results.SelectMany(r => (r.Result.MemberNames.Any() ? r.Result.MemberNames : [""]).Select(name => (Key: r.Prefix + name, Message: r.Result.ErrorMessage!)))
            .GroupBy(e => e.Key, e => e.Message).ToDictionary(g => g.Key, g => g.ToArray()),
    };
}

static IResult OkOrNotFound<T>(T? record, Func<T, object> response) where T : class => record == null ? Results.NotFound() : Results.Ok(response(record));

// Validates and puts one chunk in place; complete gets the file's bytes after the last chunk.
static IResult UploadChunk(WaterSupplyLicenseApplicationFileChunkRequest request, Guid temporaryFileId, Store store, Action<byte[]> complete)
{
    if (Validate(request, ("FileChunk.", request.FileChunk)) is { } badRequest)
        return Results.BadRequest(new UploadWaterSupplyLicenseApplicationFileChunkResponse { BadRequestResponse = badRequest });
    if (store.AddChunk(temporaryFileId, request.FileChunk) is { } bytes) complete(bytes);
    return Results.Ok(new UploadWaterSupplyLicenseApplicationFileChunkResponse());
}

public partial class Program { }
