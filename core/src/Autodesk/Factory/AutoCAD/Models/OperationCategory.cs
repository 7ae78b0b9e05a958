namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The kind of a process station or operation.</summary>
    public enum OperationCategory { Generic = 0, Assembly = 1, Melding = 2, Quality = 3, Manual = 4, Move = 5 }
}
