// Stand-in for the Inventor API: a parameter held in memory. Value is the document value (a double
// in the stand-in's database units, a string or a bool); _Value is the double value.
using System;

namespace Inventor
{
    internal class ParameterObject : ModelParameter, UserParameter
    {
        internal ParameterObject(string name, object value, string units, bool isUser)
        {
            Name = name; Value = value; Units = units; IsUser = isUser;
        }

        internal bool IsUser { get; }
        public string Name { get; set; }
        public object Value { get; set; }
        public double _Value { get => Convert.ToDouble(Value); set => Value = value; }
        public string Expression { get => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture); set => Value = value; }
        public string Units { get; }
        public bool IsKey { get; set; }
        public ParameterTypeEnum ParameterType => IsUser ? ParameterTypeEnum.kUserParameter : ParameterTypeEnum.kModelParameter;
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
        /// <summary>The stand-in's parameters have no value lists.</summary>
        public ExpressionList ExpressionList => null;
    }
}
