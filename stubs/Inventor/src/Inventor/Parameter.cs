// Stand-in for the Inventor API: a parameter: Value is the document value (double, string or bool), _Value the double value.

namespace Inventor
{
    public interface Parameter
    {
        string Name { get; set; }
        object Value { get; set; }
        double _Value { get; set; }
        string Expression { get; set; }
        string Units { get; }
        bool IsKey { get; set; }
        ParameterTypeEnum ParameterType { get; }
        ExpressionList ExpressionList { get; }
        AttributeSets AttributeSets { get; }
    }
}
