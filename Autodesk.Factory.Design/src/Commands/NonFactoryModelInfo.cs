using System.Linq;
using Inventor;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.FactoryHost;

namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// One plain model to place in the combined assembly, with its placement in top-layout
    /// coordinates.
    /// </summary>
    class NonFactoryModelInfo
    {
        /// <summary>
        /// This is the full path to the model
        /// </summary>
        public string ModelFilePath { get; set; }

        /// <summary>
        /// This is the transform from LayoutDoc to model.
        /// </summary>
        public Inventor.Matrix Transform { get; set; }
    }
}
