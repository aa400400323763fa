/*
 * Distinguishes a handwritten signature (0) from an eSignature (1).
 */
namespace BELMEZA.SP.Web.RCL.Components.Home.Wizard.Steps.Acknowledgments.Input.Enums
{
    public enum SignatureType
    {
        Handwritten = 0,
        eSignature = 1
    }
}
