using System.Collections.Generic;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents a list of counties. (SharePoint List).
/// </summary>
public class CountyValue : BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.StringValueTableBase
{
}
