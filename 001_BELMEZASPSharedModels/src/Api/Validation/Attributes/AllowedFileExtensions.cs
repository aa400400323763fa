/*
 * Validation attribute that accepts a value only if the extension taken from its string form is in
 * the given list; a null value passes.
 */
using BELMEZA.SP.Shared.Utility;
using System.ComponentModel.DataAnnotations;

namespace BELMEZA.SP.Shared.Models.Api.Validation.Attributes
{
	public class AllowedFileExtensions : ValidationAttribute
	{
		private readonly string[] _extensions;

		public AllowedFileExtensions(string[] extensions)
		{
			_extensions = extensions;
		}

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			if (value != null)
			{
				string fileExtension = FileSharedUtil.GetFileExtension(value.ToString(), true);

				// Only the value's extension is lowercased, so list entries must be lowercase to
				// match; an entry written in capitals never matches.
				if (!_extensions.Contains(fileExtension.ToLower()))
				{
					return new ValidationResult(GetErrorMessage());
				}
			}

			return ValidationResult.Success;
		}

		public string GetErrorMessage()
		{
			return "The file type is not allowed.  Allowable file types are: " + string.Join(", ", _extensions) + ".";
		}
	}
}
