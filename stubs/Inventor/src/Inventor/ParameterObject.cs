// Stand-in for the Inventor API: a parameter held by its document (expression kept as text, not evaluated).
namespace Inventor
{
    internal class ParameterObject : UserParameter
    {
        internal ParameterObject(string name, string expression, object units)
        {
            Name = name;
            Expression = expression;
            Units = units;
        }

        public string Name { get; }
        public string Expression { get; set; }
        public object Units { get; }
    }
}
