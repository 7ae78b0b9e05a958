// Stand-in for the Inventor API: adds user parameters.
namespace Inventor
{
    public interface UserParameters
    {
        UserParameter AddByExpression(string Name, string Expression, object UnitsSpecifier);
    }
}
