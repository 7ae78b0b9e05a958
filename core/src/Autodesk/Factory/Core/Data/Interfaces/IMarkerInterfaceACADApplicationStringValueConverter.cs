
namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>Marks the string value converter that needs the running AutoCAD application (not only a database).</summary>
    public interface IMarkerInterfaceACADApplicationStringValueConverter
    {
    }
}
