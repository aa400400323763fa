using System.Collections.Generic;

namespace BELMEZA.SP.Shared.Models.Entities.Database.SP;

/// <summary>
/// Represents a list of answers --> Value(Yes;No;Unsure) (SharePoint List).
/// </summary>
public class NoYesUnsureAnswerValue : BELMEZA.SP.Shared.Models.Entities.Database.SP.Base.OrderedStringValueTableBase
{
}
