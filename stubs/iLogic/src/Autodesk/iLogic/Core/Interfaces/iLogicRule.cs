// Stand-in for the iLogic API: a rule of a document.
namespace Autodesk.iLogic.Core.Interfaces
{
    public interface iLogicRule
    {
        string Name { get; }
        string Text { get; set; }
    }
}
