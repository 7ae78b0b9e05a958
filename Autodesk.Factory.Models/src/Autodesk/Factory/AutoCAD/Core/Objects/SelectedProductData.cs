using Autodesk.Factory.Models;

namespace Autodesk.Factory.AutoCAD.Core.Objects
{
    /// <summary>
    /// Holds the product instance being edited together with its parent instance; both stay null
    /// until assigned.
    /// </summary>
    public class SelectedProductData
    {
        /// <summary>
        /// The Selected Product Parent
        /// </summary>
        public ProductInstance ParentProduct
        {
            get; set;
        }

        /// <summary>
        /// The actual Product to Edit
        /// </summary>
        public ProductInstance EditProduct
        {
            get; set;
        }
    }
}
