/*
 * CCB account with its bill and payment; JsonProperty maps camelCase JSON names, such as
 * customerId onto CustomerID.
 */
using Newtonsoft.Json;

namespace BELMEZA.SP.Shared.Models.Domain.CCB
{
	// Information About A CCB Account.

	public class CCBAccount
	{
		[JsonProperty("accountNumber")]
		public string AccountNumber { get; set; }

		[JsonProperty("customerId")]
		public string CustomerID { get; set; }

		[JsonProperty("bill")]
		public Bill Bill { get; set; }

		[JsonProperty("payment")]
		public Payment Payment { get; set; }
	}
}
