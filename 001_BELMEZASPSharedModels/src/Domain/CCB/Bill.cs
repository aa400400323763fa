/*
 * Bill details with dates, amount and optional image bytes; ImageFlag sets the image state.
 */
namespace BELMEZA.SP.Shared.Models.Domain.CCB
{
	public class Bill
	{
		public string Id { get; set; }

		public DateTime Date { get; set; }

		public DateTime DueDate { get; set; }

		public decimal Amount { get; set; }

		public string ImageFlag { get; set; }
		/// <summary>
		/// The flag is trimmed and uppercased, so " p " means coming soon and "y" available; null,
		/// empty or any other value makes both false.
		/// </summary>
		public bool IsImageComingSoon => !string.IsNullOrEmpty(ImageFlag) && ImageFlag.Trim().ToUpper() == "P";
		public bool IsImageAvailable => !string.IsNullOrEmpty(ImageFlag) && ImageFlag.Trim().ToUpper() == "Y";

		public byte[] Image { get; set; }
	}
}
