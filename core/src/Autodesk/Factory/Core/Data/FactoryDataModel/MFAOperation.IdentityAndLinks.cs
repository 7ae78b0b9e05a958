/*
 * Holds an operation's identity, its drawing object's handle, and the ids that link it to its next
 * connection, its input product and, for a job's root, its first operation.
 */
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class MFAOperation
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public long CADEntityHandle { get; set; }
        public string NextConnectionId { get; set; }
        public string OperationProductId { get; set; }
        /// <summary>For a job's root: the id of its first operation.</summary>
        public string RootOperationId { get; set; }
        /// <summary>
        /// Counts as a root only when RootOperationId is neither null nor empty.
        /// </summary>
        public bool IsRootOperation => !string.IsNullOrEmpty(RootOperationId);
    }
}
