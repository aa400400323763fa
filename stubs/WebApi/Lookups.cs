// Stand-in for the portal's web API: the lookup lists its database would hold, seeded in code.
using System.Security.Cryptography;
using System.Text;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;

namespace BELMEZA.SP.Stubs.WebApi
{
    /// <summary>
    /// Lookup values with the exact texts the client compares. Ids are derived from the list name and
    /// text, so they are the same in every run.
    /// </summary>
    public static class Lookups
    {
        public static readonly List<CountyValue> Counties = Values<CountyValue>("Adams", "Arapahoe", "Broomfield", "Denver", "Douglas", "Jefferson", "Unincorporated Area");

        public static readonly List<PropertyRoleValue> PropertyRoles = Values<PropertyRoleValue>("Owner", "Authorized agent");

        public static readonly List<NoYesUnsureAnswerValue> NoYesUnsureAnswers = Ordered<NoYesUnsureAnswerValue>("No", "Yes", "Unsure");

        public static readonly List<WaterSupplyLicenseApplicationStatusValue> Statuses = Ordered<WaterSupplyLicenseApplicationStatusValue>(
            "Not Submitted", "Received", "In review", "Returned to Customer", "On hold", "Rejected", "Approved", "Complete");

        // Signed acknowledgment forms are uploaded as files of the last two types.
        public static readonly List<WaterSupplyLicenseApplicationFileTypeValue> FileTypes = Values<WaterSupplyLicenseApplicationFileTypeValue>("Site Plan", "Other",
            "Distributor Acknowledgment", "Participation Equivalent Allocation Acknowledgment");

        public static readonly List<WaterSupplyLicenseApplicationFileStatusValue> FileStatuses = Ordered<WaterSupplyLicenseApplicationFileStatusValue>("Received", "Accepted", "Rejected");

        public static readonly List<WaterUseTypeValue> WaterUseTypes = Ordered<WaterUseTypeValue>(
            "Fire protection only", "Irrigation", "Commercial", "Mixed use building", "Multi-family residential", "Non-potable", "Single family residence");

        public static readonly List<WaterUseNonPotableTypeOfUseValue> NonPotableTypesOfUse = Ordered<WaterUseNonPotableTypeOfUseValue>("Irrigation", "Industrial", "Other");

        public static readonly List<TapSizeValue> TapSizes = Ordered<TapSizeValue>("3/4\"", "1\"", "1 1/2\"", "2\"", "3\"", "4\"", "6\"", "8\"", "10\"", "12\"");

        public static readonly List<ResponseTime> ResponseTimes = new()
        {
            new() { Id = IdOf("ResponseTime", "WSL"), WorkType = "Water supply license application", DaysToComplete = 10 },
            new() { Id = IdOf("ResponseTime", "Stub-in"), WorkType = "Stub-in permit application", DaysToComplete = 5 },
            new() { Id = IdOf("ResponseTime", "Estimate"), WorkType = "Water supply license estimate", DaysToComplete = 7 },
        };

        public static readonly List<State> States = ("AL Alabama,AK Alaska,AZ Arizona,AR Arkansas,CA California,CO Colorado,CT Connecticut,DE Delaware,"
            + "DC District of Columbia,FL Florida,GA Georgia,HI Hawaii,ID Idaho,IL Illinois,IN Indiana,IA Iowa,KS Kansas,KY Kentucky,LA Louisiana,"
            + "ME Maine,MD Maryland,MA Massachusetts,MI Michigan,MN Minnesota,MS Mississippi,MO Missouri,MT Montana,NE Nebraska,NV Nevada,"
            + "NH New Hampshire,NJ New Jersey,NM New Mexico,NY New York,NC North Carolina,ND North Dakota,OH Ohio,OK Oklahoma,OR Oregon,"
            + "PA Pennsylvania,RI Rhode Island,SC South Carolina,SD South Dakota,TN Tennessee,TX Texas,UT Utah,VT Vermont,VA Virginia,"
            + "WA Washington,WV West Virginia,WI Wisconsin,WY Wyoming")
            .Split(',').Select((s, i) => new State { Code = s[..2], Value = s[3..], Order = i + 1 }).ToList();

        public static readonly List<TapSalesRepresentative> TapSalesRepresentatives = new()
        {
            new() { Id = IdOf("TapSalesRepresentative", "1"), Name = "Pat Rivera" },
            new() { Id = IdOf("TapSalesRepresentative", "2"), Name = "Sam Okafor" },
        };

        /// <summary>
        /// The item with that id, or null.
        /// </summary>
        public static T? Find<T>(List<T> list, Guid? id) where T : StringValueTableBase => list.FirstOrDefault(v => v.Id == id);

        public static Guid IdOf(string list, string value) => new(MD5.HashData(Encoding.UTF8.GetBytes(list + ":" + value)));

        private static List<T> Values<T>(params string[] values) where T : StringValueTableBase, new() =>
            values.Select(v => new T { Id = IdOf(typeof(T).Name, v), Value = v }).ToList();

        private static List<T> Ordered<T>(params string[] values) where T : OrderedStringValueTableBase, new()
        {
            var list = Values<T>(values);
            for (int i = 0; i < list.Count; i++) list[i].Order = i + 1;
            return list;
        }
    }
}
