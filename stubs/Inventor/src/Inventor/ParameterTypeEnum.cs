// Stand-in for the Inventor API: kinds of parameter.
namespace Inventor
{
    public enum ParameterTypeEnum
    {
        kModelParameter = 11777,
        kReferenceParameter = 11778,
        kUserParameter = 11779,
        kDerivedParameter = 11780,
        kTableParameter = 11781
    }
}
