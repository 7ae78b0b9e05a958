// Stand-in for the Inventor API: the application's units of measure (the host's value converter uses them).
namespace Inventor
{
    public partial interface Application
    {
        UnitsOfMeasure UnitsOfMeasure { get; }
    }
}
