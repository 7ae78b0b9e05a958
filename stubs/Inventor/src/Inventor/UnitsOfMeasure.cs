// Stand-in for the Inventor API: a document's units.
namespace Inventor
{
    public interface UnitsOfMeasure
    {
        UnitsTypeEnum LengthUnits { get; set; }
        double GetValueFromExpression(string Expression, object UnitsSpecifier);
        string GetStringFromValue(double Value, object UnitsSpecifier);
        bool CompatibleUnits(object UnitsSpecifierOne, object UnitsSpecifierTwo);
    }
}
