using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// Assoc2dConstraintGroup Extension
    /// </summary>
    public static class Assoc2dConstraintGroupExtension
    {
        /// <summary>
        /// Try Get a constrained geometry
        /// </summary>
        /// <param name="constraintGroup">Assoc2dConstraintGroup</param>
        /// <param name="fullSubentPath">FullSubentPath of the component we need</param>
        /// <returns>ConstrainedGeometry object</returns>
        public static ConstrainedGeometry TryGetConstrainedGeometry(this Assoc2dConstraintGroup constraintGroup, FullSubentityPath fullSubentPath)
        {
            try
            {
                // False is passed as the second argument to GetConstrainedGeometry.
                return constraintGroup.GetConstrainedGeometry(fullSubentPath, false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
