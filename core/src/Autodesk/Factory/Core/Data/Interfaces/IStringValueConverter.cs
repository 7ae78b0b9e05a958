
namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>
    /// Converts a value of the given units type between data model units and the units of the
    /// document that holds nativeObject, optionally with the unit's symbol.
    /// </summary>
    public interface IStringValueConverter
    {
        string ValueAsString(object nativeObject, string stringValue, string unitsType, bool dataModelToDocument, bool includeUnits);
    }
}
