// Stand-in for the Inventor API: attribute value types.
namespace Inventor
{
    public enum ValueTypeEnum
    {
        kIntegerType = 100356,
        kDoubleType = 100357,
        kStringType = 100358,
        kByteArrayType = 100359,
        kBooleanType = 100360
    }
}
