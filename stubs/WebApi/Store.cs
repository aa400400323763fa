// Stand-in for the portal's web API: its database, file storage and billing system, kept in memory for the run.
using System.Text.Json;
using BELMEZA.SP.Shared.Enums;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using BELMEZA.SP.Shared.Models.DTOs;
using BELMEZA.SP.Shared.Models.Domain.CCB;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Interfaces;
using BELMEZA.SP.Shared.Utility;
using BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Request;
using ApplicationsPage = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseApplication.Response.GetPagedForPortalUserResponse;
using EstimatesPage = BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Response.GetPagedForPortalUserResponse;
using StubInsPage = BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Response.GetPagedForPortalUserResponse;

namespace BELMEZA.SP.Stubs.WebApi
{
    /// <summary>
    /// The single local account's records, files and bills. Every member takes one lock; what it
    /// hands out is a copy.
    /// </summary>
    public class Store
    {
        private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

        private readonly object _lock = new();
        private readonly decimal _billAmount;
        private readonly Dictionary<Guid, WaterSupplyLicenseApplication> _applications = new();
        private readonly Dictionary<Guid, StubInPermitApplication> _stubIns = new();
        private readonly Dictionary<Guid, WaterSupplyLicenseEstimate> _estimates = new();
        private readonly Dictionary<Guid, Billing> _billing = new();
        private readonly Dictionary<string, byte[]> _files = new(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<Guid, MemoryStream> _uploads = new();
        private readonly Dictionary<Guid, List<WaterSupplyLicenseApplicationFile>> _pendingApplicationFiles = new();
        private readonly Dictionary<Guid, byte[]> _pendingStubInFiles = new();
        private readonly List<SaveApplicationAccessRequestRequest> _accessRequests = new();

        public Store(IConfiguration configuration)
        {
            _billAmount = configuration.GetValue<decimal>("Billing:BillAmount");
            AccountEmail = configuration["Account:Email"];
        }

        public string AccountEmail { get; set; }

        #region Water supply license applications

        public ApplicationsPage GetApplicationsPage(GetPagedForPortalUserRequest request)
        {
            lock (_lock)
            {
                var applications = _applications.Values.Where(a => request.ApplicationStatus == null || a.CurrentWaterSupplyLicenseApplicationStatusValue == request.ApplicationStatus);
                var page = Page(applications, request.SearchTerm, request.ActiveSortOrderKey, request.PageSize, request.PageIndex,
                    a => [a.PropertyAddressLine1, a.ProjectId, a.WaterUseTypeValue?.Value, a.CurrentWaterSupplyLicenseApplicationStatusValue, DateText(a.DateSubmitted)],
                    new() { ["DateSubmitted"] = a => a.DateSubmitted, ["Address"] = a => a.PropertyAddressLine1, ["TypeOfUse"] = a => a.WaterUseTypeValue?.Value, ["CurrentStatus"] = a => a.CurrentWaterSupplyLicenseApplicationStatusValue });
                return Copy(new ApplicationsPage
                {
                    WaterSupplyLicenseApplicationDTOs = page.Items.Select(a =>
                    {
                        var billing = _billing.GetValueOrDefault(a.Id);
                        return new WaterSupplyLicenseApplicationDTO
                        {
                            Id = a.Id, DateSubmitted = a.DateSubmitted, ProjectId = a.ProjectId, PropertyAddressLine1 = a.PropertyAddressLine1,
                            WaterUseTypeValue = a.WaterUseTypeValue?.Value, CurrentWaterSupplyLicenseApplicationStatus = a.CurrentWaterSupplyLicenseApplicationStatus,
                            PaymentStatus = billing?.PaymentStatus ?? PaymentStatus.Unknown, AccountNumber = billing?.AccountNumber, CustomerId = billing?.CustomerId,
                            Bill = billing?.Bill, Payment = billing?.Payment, WaterSupplyLicenseApplicationMessages = a.WaterSupplyLicenseApplicationMessages,
                        };
                    }).ToList(),
                    PageIndex = page.PageIndex, TotalPages = page.TotalPages, TotalRecordCount = page.Count,
                    HasPreviousPage = page.PageIndex > 1, HasNextPage = page.PageIndex < page.TotalPages,
                });
            }
        }

        public WaterSupplyLicenseApplication? GetApplication(Guid id) => Get(_applications, id, (a, status) => a.PaymentStatus = status);

        /// <summary>
        /// Inserts or replaces the application. Statuses, messages and files already stored stay
        /// beside the ones sent; files uploaded before the application was first saved join it here.
        /// Submitting also stamps the date, appends "Received" and bills the record.
        /// </summary>
        public Guid SaveApplication(WaterSupplyLicenseApplication application, bool submit)
        {
            lock (_lock)
            {
                bool isCopy = application.Id == Guid.Empty;
                if (isCopy) application.Id = Guid.NewGuid();
                foreach (var status in application.WaterSupplyLicenseApplicationStatuses) status.WaterSupplyLicenseApplicationId = application.Id;
                foreach (var file in application.WaterSupplyLicenseApplicationFiles)
                {
                    if (isCopy) file.Id = Guid.NewGuid();
                    file.WaterSupplyLicenseApplicationId = application.Id;
                    foreach (var status in file.WaterSupplyLicenseApplicationFileStatuses) status.WaterSupplyLicenseApplicationFileId = file.Id;
                }
                if (_applications.TryGetValue(application.Id, out var stored))
                {
                    application.WaterSupplyLicenseApplicationStatuses = Union(stored.WaterSupplyLicenseApplicationStatuses, application.WaterSupplyLicenseApplicationStatuses, s => s.Id);
                    application.WaterSupplyLicenseApplicationMessages = Union(stored.WaterSupplyLicenseApplicationMessages, application.WaterSupplyLicenseApplicationMessages, m => m.Id);
                    application.WaterSupplyLicenseApplicationFiles = Union(stored.WaterSupplyLicenseApplicationFiles, application.WaterSupplyLicenseApplicationFiles, f => f.Id);
                }
                if (_pendingApplicationFiles.Remove(application.Id, out var pending))
                    application.WaterSupplyLicenseApplicationFiles = Union(pending, application.WaterSupplyLicenseApplicationFiles, f => f.Id);
                // A signed acknowledgment form is one of the files; the stored one wins over the copy sent.
                application.DistributorAcknowledgmentHandwrittenSignatureFile = StoredFile(application, application.DistributorAcknowledgmentHandwrittenSignatureFile);
                application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile = StoredFile(application, application.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile);
                application.Bill = null;
                application.Payment = null;
                application.PaymentStatus = PaymentStatus.Unknown;
                Fill(application);
                if (submit)
                {
                    var now = DateTime.UtcNow;
                    var last = application.WaterSupplyLicenseApplicationStatuses.Select(s => s.Date).DefaultIfEmpty(now).Max();
                    application.DateSubmitted = now;
                    application.WaterSupplyLicenseApplicationStatuses.Add(new()
                    {
                        Id = Guid.NewGuid(), WaterSupplyLicenseApplicationId = application.Id, Date = last >= now ? last.AddSeconds(1) : now,
                        WaterSupplyLicenseApplicationStatusValueId = Lookups.Statuses.First(s => s.Value == "Received").Id,
                    });
                    Fill(application);
                    Bill(application.Id, ("Property address", application.PropertyAddressLine1));
                }
                _applications[application.Id] = application;
                return application.Id;
            }
        }

        public bool DeleteApplication(Guid id)
        {
            lock (_lock)
            {
                if (!_applications.Remove(id, out var application)) return false;
                _billing.Remove(id);
                _pendingApplicationFiles.Remove(id);
                Release(FilesOf(application).Select(f => f.FilenameAndExtension));
                return true;
            }
        }

        public void AddAccessRequest(SaveApplicationAccessRequestRequest request)
        {
            lock (_lock) _accessRequests.Add(request);
        }

        public List<SaveApplicationAccessRequestRequest> AccessRequests
        {
            get { lock (_lock) return Copy(_accessRequests); }
        }

        #endregion

        #region Files

        /// <summary>
        /// Puts the chunk's first BufferByteCount decompressed bytes at its offset. Returns the whole
        /// file once the last chunk is in, otherwise null.
        /// </summary>
        public byte[]? AddChunk(Guid temporaryFileId, FileChunk chunk)
        {
            var bytes = CompressionUtil.Decompress(chunk.Buffer);
            lock (_lock)
            {
                if (chunk.IsFirstChunk || !_uploads.TryGetValue(temporaryFileId, out var stream))
                    _uploads[temporaryFileId] = stream = new MemoryStream();
                stream.Position = chunk.Offset;
                stream.Write(bytes, 0, Math.Min(chunk.BufferByteCount, bytes.Length));
                if (!chunk.IsLastChunk) return null;
                _uploads.Remove(temporaryFileId);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Stores an uploaded file under a name unique in the store and adds it, with the first file
        /// status, to its application, or keeps it until that application is saved. An upload's file
        /// Id is the client's temporary file id, so the client can name the file before it is saved.
        /// </summary>
        public void AddApplicationFile(Guid applicationId, Guid fileTypeValueId, string fileName, byte[] bytes, Guid? fileId = null)
        {
            lock (_lock)
            {
                var file = new WaterSupplyLicenseApplicationFile
                {
                    Id = fileId ?? Guid.NewGuid(), WaterSupplyLicenseApplicationId = applicationId, WaterSupplyLicenseApplicationFileTypeValueId = fileTypeValueId,
                    FileSizeInBytes = bytes.Length, DateUploaded = DateTime.UtcNow,
                };
                StoreBytes(file, fileName, bytes);
                file.WaterSupplyLicenseApplicationFileStatuses.Add(new()
                {
                    Id = Guid.NewGuid(), WaterSupplyLicenseApplicationFileId = file.Id, Date = file.DateUploaded,
                    WaterSupplyLicenseApplicationFileStatusValueId = Lookups.FileStatuses[0].Id,
                });
                Fill(file);
                if (_applications.TryGetValue(applicationId, out var application)) application.WaterSupplyLicenseApplicationFiles.Add(file);
                else (_pendingApplicationFiles.TryGetValue(applicationId, out var list) ? list : _pendingApplicationFiles[applicationId] = new()).Add(file);
            }
        }

        public bool DeleteApplicationFile(Guid fileId)
        {
            lock (_lock)
            {
                foreach (var files in _applications.Values.Select(a => a.WaterSupplyLicenseApplicationFiles).Concat(_pendingApplicationFiles.Values))
                {
                    var file = files.FirstOrDefault(f => f.Id == fileId);
                    if (file == null) continue;
                    files.Remove(file);
                    Release([file.FilenameAndExtension]);
                    return true;
                }
                return false;
            }
        }

        public byte[]? GetFile(string fileName)
        {
            lock (_lock) return _files.GetValueOrDefault(fileName);
        }

        public void SetPendingStubInFile(Guid temporaryFileId, byte[] bytes)
        {
            lock (_lock) _pendingStubInFiles[temporaryFileId] = bytes;
        }

        #endregion

        #region Stub-in permit applications

        public StubInsPage GetStubInsPage(BELMEZA.SP.Web.Shared.Models.Api.Controllers.StubInPermitApplication.Request.GetPagedForPortalUserRequest request)
        {
            lock (_lock)
            {
                var page = Page(_stubIns.Values, request.SearchTerm, request.ActiveSortOrderKey, request.PageSize, request.PageIndex,
                    s => [s.FilenameAndExtension, s.OwnerOrAgentName, DateText(s.DateSubmitted)],
                    new() { ["DateSubmitted"] = s => s.DateSubmitted, ["Filename"] = s => s.FilenameAndExtension, ["OwnerOrAgentName"] = s => s.OwnerOrAgentName });
                var items = Copy(page.Items);
                foreach (var s in items) s.PaymentStatus = ApplyBilling(s.Id, s);
                return new StubInsPage
                {
                    StubInPermitApplications = items, PageIndex = page.PageIndex, TotalPages = page.TotalPages, TotalRecordCount = page.Count,
                    HasPreviousPage = page.PageIndex > 1, HasNextPage = page.PageIndex < page.TotalPages,
                };
            }
        }

        public StubInPermitApplication? GetStubIn(Guid id) => Get(_stubIns, id, (s, status) => s.PaymentStatus = status);

        /// <summary>
        /// Adds the record and bills it. The file uploaded under the record's Id becomes its file;
        /// the name is kept without extension and the extension without its dot.
        /// </summary>
        public Guid AddStubIn(StubInPermitApplication stubIn)
        {
            lock (_lock)
            {
                if (stubIn.Id == Guid.Empty) stubIn.Id = Guid.NewGuid();
                stubIn.DateSubmitted = DateTime.UtcNow;
                stubIn.Bill = null;
                stubIn.Payment = null;
                var extension = stubIn.FileExtension?.TrimStart('.');
                var fileName = string.IsNullOrEmpty(extension) || stubIn.Filename?.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase) == true
                    ? stubIn.Filename : stubIn.Filename + "." + extension;
                stubIn.Filename = fileName == null ? null : Path.GetFileNameWithoutExtension(fileName);
                stubIn.FileExtension = fileName == null ? extension : FileSharedUtil.GetFileExtension(fileName, false);
                if (fileName != null && _pendingStubInFiles.Remove(stubIn.Id, out var bytes))
                {
                    StoreBytes(stubIn, fileName, bytes);
                    stubIn.FileSizeInBytes = bytes.Length;
                }
                stubIn.OwnerOrAgentAddressState = Lookups.States.FirstOrDefault(s => s.Code == stubIn.OwnerOrAgentAddressStateCode);
                _stubIns[stubIn.Id] = stubIn;
                Bill(stubIn.Id, ("Application file", stubIn.FilenameAndExtension));
                return stubIn.Id;
            }
        }

        public bool DeleteStubIn(Guid id)
        {
            lock (_lock)
            {
                if (!_stubIns.Remove(id, out var stubIn)) return false;
                _billing.Remove(id);
                Release([stubIn.FilenameAndExtension]);
                return true;
            }
        }

        #endregion

        #region Water supply license estimates

        public EstimatesPage GetEstimatesPage(BELMEZA.SP.Web.Shared.Models.Api.Controllers.WaterSupplyLicenseEstimate.Request.GetPagedForPortalUserRequest request)
        {
            lock (_lock)
            {
                var page = Page(_estimates.Values, request.SearchTerm, request.ActiveSortOrderKey, request.PageSize, request.PageIndex,
                    e => [e.PropertyAddressLine1, e.TapSizeValue?.Value, e.WaterUseTypeValue?.Value, e.Estimate?.ToString("0.00"), DateText(e.DateSubmitted)],
                    new() { ["DateSubmitted"] = e => e.DateSubmitted, ["Address"] = e => e.PropertyAddressLine1, ["TapSize"] = e => e.TapSizeValue?.Order, ["TypeOfUse"] = e => e.WaterUseTypeValue?.Value, ["Estimate"] = e => e.Estimate });
                return Copy(new EstimatesPage
                {
                    WaterSupplyLicenseEstimateDTOs = page.Items.Select(e => new WaterSupplyLicenseEstimateDTO
                    {
                        Id = e.Id, DateSubmitted = e.DateSubmitted, PropertyAddressLine1 = e.PropertyAddressLine1, TapSizeValue = e.TapSizeValue,
                        WaterUseTypeValue = e.WaterUseTypeValue?.Value, Estimate = e.Estimate,
                    }).ToList(),
                    PageIndex = page.PageIndex, TotalPages = page.TotalPages, TotalRecordCount = page.Count,
                    HasPreviousPage = page.PageIndex > 1, HasNextPage = page.PageIndex < page.TotalPages,
                });
            }
        }

        public WaterSupplyLicenseEstimate? GetEstimate(Guid id) => Get(_estimates, id, null);

        /// <summary>
        /// Adds the estimate request under a new Id. The stand-in computes no estimate.
        /// </summary>
        public Guid AddEstimate(WaterSupplyLicenseEstimate estimate)
        {
            lock (_lock)
            {
                estimate.Id = Guid.NewGuid();
                estimate.DateSubmitted = DateTime.UtcNow;
                estimate.Estimate = null;
                Fill(estimate);
                _estimates[estimate.Id] = estimate;
                return estimate.Id;
            }
        }

        public bool DeleteEstimate(Guid id)
        {
            lock (_lock) return _estimates.Remove(id);
        }

        #endregion

        #region Account and billing

        /// <summary>
        /// Removes every record, file and bill of the account.
        /// </summary>
        public void DeleteAccountRecords()
        {
            lock (_lock)
            {
                _applications.Clear();
                _stubIns.Clear();
                _estimates.Clear();
                _billing.Clear();
                _files.Clear();
                _uploads.Clear();
                _pendingApplicationFiles.Clear();
                _pendingStubInFiles.Clear();
            }
        }

        /// <summary>
        /// For tests only (no route calls it): marks the record's bill paid in full with a receipt.
        /// </summary>
        public bool MarkBillPaid(Guid recordId, byte[] receipt)
        {
            lock (_lock)
            {
                if (!_billing.TryGetValue(recordId, out var billing)) return false;
                billing.PaymentStatus = PaymentStatus.Paid_In_Full;
                billing.Payment = new Payment { EventType = "Payment", Amount = billing.Bill.Amount, Date = DateTime.UtcNow, Receipt = receipt };
                return true;
            }
        }

        /// <summary>
        /// For tests only (no route calls it): sets the payment status billing reports for the record.
        /// </summary>
        public bool SetPaymentStatus(Guid recordId, PaymentStatus paymentStatus)
        {
            lock (_lock)
            {
                if (!_billing.TryGetValue(recordId, out var billing)) return false;
                billing.PaymentStatus = paymentStatus;
                return true;
            }
        }

        /// <summary>
        /// Opens an account with an unpaid bill for the record, once; the bill image is a small PDF.
        /// </summary>
        private void Bill(Guid recordId, (string Label, string? Value) recordLine)
        {
            if (_billing.ContainsKey(recordId)) return;
            var billing = new Billing { AccountNumber = Digits(10), CustomerId = Digits(10), PaymentStatus = PaymentStatus.Not_Said_Due };
            var now = DateTime.UtcNow;
            billing.Bill = new Bill { Id = Digits(12), Date = now, DueDate = now.AddDays(30), Amount = _billAmount, ImageFlag = "Y" };
            billing.Bill.Image = Pdf.Write("Bill", [("Account number", billing.AccountNumber), ("Customer id", billing.CustomerId), ("Bill id", billing.Bill.Id),
                ("Bill date", now.ToString("MM/dd/yyyy")), ("Due date", billing.Bill.DueDate.ToString("MM/dd/yyyy")), ("Amount due", _billAmount.ToString("0.00")), recordLine]);
            _billing[recordId] = billing;
        }

        /// <summary>
        /// A copy of the record, with its billing when it has any; null when there is no such record.
        /// </summary>
        private T? Get<T>(Dictionary<Guid, T> records, Guid id, Action<T, PaymentStatus>? setPaymentStatus) where T : class
        {
            lock (_lock)
            {
                if (!records.TryGetValue(id, out var stored)) return null;
                var record = Copy(stored);
                if (record is IBilling billed) setPaymentStatus?.Invoke(record, ApplyBilling(id, billed));
                return record;
            }
        }

        private PaymentStatus ApplyBilling(Guid recordId, IBilling record)
        {
            if (!_billing.TryGetValue(recordId, out var billing)) return PaymentStatus.Unknown;
            (record.AccountNumber, record.CustomerId, record.Bill, record.Payment) = (billing.AccountNumber, billing.CustomerId, billing.Bill, billing.Payment);
            return billing.PaymentStatus;
        }

        private static string Digits(int count) => string.Concat(Enumerable.Range(0, count).Select(i => Random.Shared.Next(i == 0 ? 1 : 0, 10)));

        private sealed class Billing
        {
            public string AccountNumber { get; set; }
            public string CustomerId { get; set; }
            public Bill Bill { get; set; }
            public Payment? Payment { get; set; }
            public PaymentStatus PaymentStatus { get; set; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Names the file after fileName, with " (2)", " (3)" … added when that name is taken, and
        /// keeps its bytes under the new name.
        /// </summary>
        private void StoreBytes(FileBase file, string fileName, byte[] bytes)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            file.FileExtension = FileSharedUtil.GetFileExtension(fileName, false);
            file.Filename = name;
            for (int n = 2; _files.ContainsKey(file.FilenameAndExtension); n++) file.Filename = $"{name} ({n})";
            _files[file.FilenameAndExtension] = bytes;
        }

        /// <summary>
        /// Drops the bytes of each named file that no record refers to any more (copies share files).
        /// </summary>
        private void Release(IEnumerable<string> fileNames)
        {
            var inUse = _applications.Values.SelectMany(FilesOf).Concat(_pendingApplicationFiles.Values.SelectMany(f => f)).Select(f => f.FilenameAndExtension)
                .Concat(_stubIns.Values.Select(s => s.FilenameAndExtension)).ToHashSet(StringComparer.OrdinalIgnoreCase);
            foreach (var name in fileNames.Where(n => !inUse.Contains(n))) _files.Remove(name);
        }

        private static WaterSupplyLicenseApplicationFile? StoredFile(WaterSupplyLicenseApplication application, WaterSupplyLicenseApplicationFile? file) =>
            application.WaterSupplyLicenseApplicationFiles.FirstOrDefault(f => f.Id == file?.Id) ?? file;

        private static IEnumerable<WaterSupplyLicenseApplicationFile> FilesOf(WaterSupplyLicenseApplication a) =>
            a.WaterSupplyLicenseApplicationFiles.Append(a.DistributorAcknowledgmentHandwrittenSignatureFile)
                .Append(a.ParticipationEquivalentAllocationAcknowledgmentHandwrittenSignatureFile).OfType<WaterSupplyLicenseApplicationFile>();

        /// <summary>
        /// Sets the navigations the client reads from their ids (or the ids from the navigations sent).
        /// </summary>
        private static void Fill(WaterSupplyLicenseTableBase record)
        {
            record.PropertyCountyValue = Lookups.Find(Lookups.Counties, record.PropertyCountyValueId ??= record.PropertyCountyValue?.Id);
            record.TapSizeValue = Lookups.Find(Lookups.TapSizes, record.TapSizeValueId ??= record.TapSizeValue?.Id);
            record.TapAreExistingTapsWithinPropertyBoundariesValue = Lookups.Find(Lookups.NoYesUnsureAnswers,
                record.TapAreExistingTapsWithinPropertyBoundariesId ??= record.TapAreExistingTapsWithinPropertyBoundariesValue?.Id);
            record.WaterUseTypeValue = Lookups.Find(Lookups.WaterUseTypes, record.WaterUseTypeValueId ??= record.WaterUseTypeValue?.Id);
            record.WaterUseNonPotableTypeOfUseValue = Lookups.Find(Lookups.NonPotableTypesOfUse, record.WaterUseNonPotableTypeOfUseValueId ??= record.WaterUseNonPotableTypeOfUseValue?.Id);
            if (record is not WaterSupplyLicenseApplication application) return;
            application.PropertyRoleValue = Lookups.Find(Lookups.PropertyRoles, application.PropertyRoleValueId ??= application.PropertyRoleValue?.Id);
            application.PropertyOwnerAddressState = Lookups.States.FirstOrDefault(s => s.Code == application.PropertyOwnerAddressStateCode);
            foreach (var status in application.WaterSupplyLicenseApplicationStatuses)
                status.WaterSupplyLicenseApplicationStatusValue = Lookups.Find(Lookups.Statuses, status.WaterSupplyLicenseApplicationStatusValueId);
            foreach (var message in application.WaterSupplyLicenseApplicationMessages) Fill(message);
            foreach (var file in FilesOf(application)) Fill(file);
        }

        private static void Fill(WaterSupplyLicenseApplicationFile file)
        {
            file.WaterSupplyLicenseApplicationFileTypeValue = Lookups.Find(Lookups.FileTypes, file.WaterSupplyLicenseApplicationFileTypeValueId);
            foreach (var status in file.WaterSupplyLicenseApplicationFileStatuses)
                status.WaterSupplyLicenseApplicationFileStatusValue = Lookups.Find(Lookups.FileStatuses, status.WaterSupplyLicenseApplicationFileStatusValueId);
            foreach (var message in file.WaterSupplyLicenseApplicationFileMessages) Fill(message);
        }

        private static void Fill(MessageTableBase message) =>
            message.TapSalesRepresentative = Lookups.TapSalesRepresentatives.FirstOrDefault(r => r.Id == message.TapSalesRepresentativeId);

        /// <summary>
        /// Filters by a case-insensitive search over the given texts, sorts by the key (a "_Desc" suffix
        /// reverses it; an unknown key sorts by DateSubmitted) and takes the 1-based page, clamped.
        /// </summary>
        private static (List<T> Items, int PageIndex, int TotalPages, int Count) Page<T>(IEnumerable<T> records, string? searchTerm, string? sortKey,
            int pageSize, int pageIndex, Func<T, string?[]> searchTexts, Dictionary<string, Func<T, object?>> sorts)
        {
            if (!string.IsNullOrWhiteSpace(searchTerm))
                records = records.Where(r => searchTexts(r).Any(t => t?.Contains(searchTerm.Trim(), StringComparison.OrdinalIgnoreCase) == true));
            bool descending = sortKey?.EndsWith("_Desc") == true;
            if (!sorts.TryGetValue(descending ? sortKey![..^5] : sortKey ?? "", out var sort)) (sort, descending) = (sorts["DateSubmitted"], false);
            var list = (descending ? records.OrderByDescending(sort) : records.OrderBy(sort)).ToList();
            pageSize = Math.Max(1, pageSize);
            int totalPages = Math.Max(1, (list.Count + pageSize - 1) / pageSize);
            pageIndex = Math.Clamp(pageIndex, 1, totalPages);
            return (list.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, totalPages, list.Count);
        }

        private static List<T> Union<T>(IEnumerable<T> first, IEnumerable<T> second, Func<T, Guid> id) => first.Concat(second).DistinctBy(id).ToList();

        private static string? DateText(DateTime? date) => date?.ToString("MM/dd/yyyy");

        private static T Copy<T>(T value) => JsonSerializer.Deserialize<T>(JsonSerializer.SerializeToUtf8Bytes(value, Json), Json)!;

        #endregion
    }
}
