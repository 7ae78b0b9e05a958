// Stand-in for the Inventor API: a part's or assembly's definition, holding its parameters and sketches.
namespace Inventor
{
    internal class ComponentDefinitionObject : PartComponentDefinition, AssemblyComponentDefinition
    {
        internal readonly ParametersObject ParametersHeld = new ParametersObject();

        internal readonly PlanarSketchesObject SketchesHeld = new PlanarSketchesObject();

        public Parameters Parameters => ParametersHeld;
        public PlanarSketches Sketches => SketchesHeld;
    }
}
