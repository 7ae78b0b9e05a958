/*
 * Back-reference from a link to the Operation it leaves from; OwnerOperation is the null id while
 * Owner is unset.
 */
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class OperationLink
    {
        internal Operation Owner { get; set; }

        /// <summary>The operation this link leaves from.</summary>
        public ObjectId<Operation> OwnerOperation => Owner == null ? ObjectId<Operation>.Null : new ObjectId<Operation>(Owner.ObjectId);
    }
}
