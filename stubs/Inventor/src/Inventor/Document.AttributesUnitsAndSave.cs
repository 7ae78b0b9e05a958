// Stand-in for the Inventor API: document members.
namespace Inventor
{
    public partial interface Document
    {
        AttributeSets AttributeSets { get; }
        UnitsOfMeasure UnitsOfMeasure { get; }
        bool Dirty { get; set; }
        void Save2(bool SaveDependents = true, object DocumentsToSave = null);
    }
}
