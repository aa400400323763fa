/*
 * Payment record: event type, amount, date, receipt bytes and a returned flag.
 */
namespace BELMEZA.SP.Shared.Models.Domain.CCB
{
	public class Payment
	{
		public string EventType { get; set; }

		public decimal Amount { get; set; }

		public DateTime Date { get; set; }

		public byte[] Receipt { get; set; }

		public bool Returned { get; set; }
	}
}
