using System.IO;

/// <summary>The publish step part 008's publisher calls that part 004's sources do not hold.</summary>
public sealed partial class MgdPublishUtility
{
    /// <summary>Writes the document's DWF: Inventor saves a copy in the format its extension names.</summary>
    public bool GenerateDWF(Inventor.Document document, string dwfFileFullName)
    {
        document.SaveAs(dwfFileFullName, true);
        return File.Exists(dwfFileFullName);
    }
}
