using System.Collections.Generic;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents a list of property roles. (SharePoint List).
/// </summary>
public class PropertyRoleValue : BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.StringValueTableBase
{
}
