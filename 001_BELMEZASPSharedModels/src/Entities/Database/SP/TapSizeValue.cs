namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents a list of tap sizes. (SharePoint List).
/// </summary>
public class TapSizeValue : BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.OrderedStringValueTableBase
{
}
