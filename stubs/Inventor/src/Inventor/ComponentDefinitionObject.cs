// Stand-in for the Inventor API: a part's or assembly's definition, holding its parameters.
namespace Inventor
{
    internal class ComponentDefinitionObject : PartComponentDefinition, AssemblyComponentDefinition
    {
        internal readonly ParametersObject ParametersHeld = new ParametersObject();

        public Parameters Parameters => ParametersHeld;
    }
}
