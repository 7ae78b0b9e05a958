/*
 * Represents a process operator in a model container, either by wrapping an existing
 * ProcessOperator id or by creating a new one in the container's database. Creation runs in its
 * own transaction: the object gets defaults, is attached to the container, and is registered and
 * committed before its id reaches the base constructor.
 */
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using fo = Autodesk.Factory.AutoCAD.Models;

namespace Autodesk.Factory.Models
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models", Name = "Operator")]
    public sealed class Operator : FactoryObject<fo.ProcessOperator>
    {
        internal Operator(ModelsContainer parentContainer, Autodesk.Factory.AutoCAD.DatabaseServices.ObjectId<fo.ProcessOperator> objectId) : base(parentContainer, objectId) { }

        public static Autodesk.Factory.AutoCAD.DatabaseServices.ObjectId<fo.ProcessOperator> Create(AutoCAD.DatabaseServices.ObjectId<fo.Container> parentContainerId, string displayName)
        {
            // If anything throws before Commit, disposing the uncommitted transaction aborts it,
            // so no half-built operator remains.
            using (Transaction t = parentContainerId.Database.TransactionManager.StartTransaction())
            {
                fo.ProcessOperator createdDWGOperator = new fo.ProcessOperator()
                {
                    DisplayName = displayName
                };

                //Setting up default values
                SetOperatorDefaults(createdDWGOperator);

                //Making this given DWG the owner for newly created Operator
                parentContainerId.UseForWrite((c) => c.AddProcessOperatorRoot(createdDWGOperator));

                //Getting records for newly created Operator
                Autodesk.Factory.AutoCAD.DatabaseServices.ObjectId < fo.ProcessOperator> createdDWGOperatorId = new AutoCAD.DatabaseServices.ObjectId<fo.ProcessOperator>(createdDWGOperator.ObjectId);
                t.AddNewlyCreatedDBObject(createdDWGOperator, true);
                t.Commit();
                return createdDWGOperatorId;
            }
        }

        /// <summary>
        /// Create runs before the base constructor, so the public constructor always adds a new
        /// operator rather than wrapping an existing one.
        /// </summary>
        private Operator(ModelsContainer parentContainer, string displayName, bool unusedInternal)
            : base(parentContainer, Create(parentContainer.ObjectId, displayName))
        { }

        public Operator(ModelsContainer parentContainer, string displayName)
            : this(parentContainer, displayName, true)
        { }

        #region Static methods

        /// <summary>
        /// Every new operator starts with cost rate, grade level and percent uptime of 1 and the
        /// identifier Operator.
        /// </summary>
        private static void SetOperatorDefaults(fo.ProcessOperator createdDWGOperator)
        {
            createdDWGOperator.CostRate = 1;
            createdDWGOperator.GradeLevel = 1;
            createdDWGOperator.Identifier = "Operator";
            createdDWGOperator.PercentUptime = 1;
        }

        #endregion

    }
}
