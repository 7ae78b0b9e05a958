// Stand-in for the Inventor API: a profile and its area (cm²).
namespace Inventor
{
    internal class ProfileObject : Profile
    {
        internal ProfileObject(double area) { Area = area; }
        internal double Area { get; }
    }
}
