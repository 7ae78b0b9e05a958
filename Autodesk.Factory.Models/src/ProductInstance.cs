/*
 * Wraps a Product stored in the drawing database and models the product tree. Each product holds a
 * parent id and a list of child ids, and instances are rebuilt on demand from those ids within a
 * ModelsContainer. Property reads and writes go through ObjectId.Use and UseForWrite. The static
 * Create methods open their own transaction, attach the new object to either the container's root
 * list or a parent, and commit before returning the id. Creation, addition and removal are
 * reported through the container's FireProductInstanceContainerModified. Process products use
 * definitions stored at the root and references that link those definitions under a parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Models.API;
using Product = Autodesk.Factory.AutoCAD.Models.Product;

namespace Autodesk.Factory.Models
{
    [DataContract(Name = "Product", Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public sealed class ProductInstance : FactoryObject<Product>
    {
        /// <summary>
        /// Cache for ParentInstance. It is filled on the first read that finds a parent and reset
        /// whenever the parent is assigned through this class.
        /// </summary>
        private ProductInstance m_parent = null;

        /// <summary>
        /// The identifier of the product.
        /// </summary>
        [DataMember(Order = 0)]
        public string Identifier
        {
            get
            {
                return this.ObjectId.Use(r => r.Identifier);
            }
            set
            {
                this.ObjectId.UseForWrite(r => r.Identifier = value);
            }
        }

        #region Parent

        /// <summary>
        /// The parent of the product. null if the product is the root.
        /// </summary>
        public ProductInstance ParentInstance
        {
            get
            {
                // The parent id is read from the database on every call; only the wrapper object
                // is cached.
                ObjectId<Product> parentId = ObjectId.Use(p => p.Parent);
                if (parentId.IsNull)
                    return null;
                else
                {
                    if (m_parent == null)
                        m_parent = new ProductInstance(ParentContainer, parentId);
                    return m_parent;
                }
            }
            set
            {
                ObjectId<Product> newParent = ObjectId<Product>.Null;
                if (value != null)
                    newParent = value.ObjectId;
                // Only this product's Parent field is written here. Adding it to or removing it
                // from a parent's Children list is done separately, as RemoveChild and Create do.
                ObjectId.UseForWrite(p => p.Parent = newParent);

                // clear the cached value
                m_parent = null;
            }
        }

        /// <summary>
        /// Gets or sets the parent instance.
        /// </summary>
        [DataMember(Name = "Parent", Order = 1)]
        private string _ParentInstance
        {
            get
            {
                // Serialized as the parent's display name only, not its full path, or as an empty
                // string for a root. The setter is empty, so incoming values are dropped.
                var parentProduct = ParentInstance;
                return parentProduct == null ? string.Empty : parentProduct.DisplayName;
            }
            set
            {
            }
        }

        public string PathName
        {
            get
            {
                // Walks up the parent chain, putting each ancestor's DisplayName and a comma in
                // front. A Bolt under Wheel under Car gives "Car,Wheel,Bolt", and a root returns
                // just its own name.
                string itsPathName = this.DisplayName;
                ProductInstance parentInstance = this.ParentInstance;
                while (parentInstance != null)
                {
                    itsPathName = parentInstance.DisplayName + "," + itsPathName;
                    parentInstance = parentInstance.ParentInstance;
                }
                return itsPathName;
            }
        }
        #endregion

        #region Children

        /// <summary>
        /// The children of the product.
        /// </summary>
        public IEnumerable<ObjectId<Product>> Children
        {
            get
            {
                // A null or erased id yields an empty list instead of opening the object.
                if (ObjectId.IsNull || ObjectId.IsErased)
                    return new List<ObjectId<Product>>();
                return ObjectId.Use(p => p.Children);
            }
        }

        public IEnumerable<ProductInstance> ChildInstances
        {
            get
            {
                // The projection is lazy, so new wrappers are created each time the sequence is
                // enumerated.
                return this.Children.Select(childId => new ProductInstance(ParentContainer, childId));
            }
        }

        internal IEnumerable<ProductInstance> AllChildInstances
        {
            get
            {
                // Collects descendants depth-first, adding each child before its own descendants.
                // For Car with children Wheel (which holds Bolt) and Door, the order is Wheel,
                // Bolt, Door. Each recursion level builds a fresh list.
                List<ProductInstance> allChildInstances = new List<ProductInstance>();
                foreach (var insProduct in ChildInstances)
                {
                    allChildInstances.Add(insProduct);
                    allChildInstances.AddRange(insProduct.AllChildInstances);
                }
                return allChildInstances;
            }
        }

        /// <summary>
        /// Remove a child from this product.
        /// </summary>
        /// <param name="productInstance">The product to remove.</param>
        /// <returns>Returns true if succeeded, false otherwise.</returns>
        public bool RemoveChild(ProductInstance productInstance)
        {
            // The return value reports whether the product was a child, not whether the removal
            // itself succeeded.
            bool isContains = ObjectId.Use(p => p.ContainsChild(productInstance.ObjectId));
            if (isContains)
            {
                // Deleting fires before the write, so listeners still see the child attached.
                // Deleted follows only when RemoveChild reports success.
                ParentContainer.FireProductInstanceContainerModified(productInstance, ModifyCode.Deleting);
                bool isRemoved = this.ObjectId.UseForWrite(p => p.RemoveChild(productInstance.ObjectId));
                if (isRemoved)
                    ParentContainer.FireProductInstanceContainerModified(productInstance, ModifyCode.Deleted);
                // The child's parent link is cleared even when the removal returned false. This
                // also resets that instance's cached parent.
                productInstance.ParentInstance = null;
            }
            return isContains;
        }

        #endregion

        #region Methods

        public static ObjectId<Product> Create(ObjectId<Container> containerId, ObjectId<Product> parentId, string displayName)
        {
            // All steps run in one transaction that is committed only after the new object is
            // registered. An exception before Commit disposes the transaction uncommitted, which
            // aborts it.
            using (var trans = containerId.Database.TransactionManager.StartTransaction())
            {
                var acadProduct = new Product() { DisplayName = displayName };

                // A Null parent id makes the product a root of the container. Otherwise it is
                // appended to the parent's children and its Parent is set to match, so both
                // directions of the link agree.
                if (parentId.IsNull)
                {
                    // Root product
                    containerId.UseForWrite(c => c.AddProductRoot(acadProduct));
                }
                else
                {
                    // Child product
                    parentId.UseForWrite(p => p.AddChild(acadProduct));
                    acadProduct.Parent = parentId;
                }

                // Registers the new product with the transaction so that it is committed along
                // with it.
                trans.AddNewlyCreatedDBObject(acadProduct, true);
                trans.Commit();

                return new ObjectId<Product>(acadProduct.ObjectId);
            }
        }

        /// <summary>
        /// Create a new product with the given parent and display name.
        /// </summary>
        /// <param name="parentContainer">The parent container.</param>
        /// <param name="parentInstance">The parent product.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>Returns a new product instance.</returns>
        private static ObjectId<Product> Create(ModelsContainer parentContainer, ProductInstance parentInstance, string displayName)
        {
            // A null parentInstance maps to the Null id, so the new product becomes a root.
            var productId = parentInstance != null ? parentInstance.ObjectId : ObjectId<Product>.Null;
            return Create(parentContainer.ObjectId, productId, displayName);
        }

        public static ObjectId CreateProcessProduct(ObjectId<Container> containerId, ObjectId<ProcessProduct> parentId, string displayName, string partIdentifier)
        {
            using (var trans = containerId.Database.TransactionManager.StartTransaction())
            {
                var acadProduct = new ProcessProduct() { DisplayName = displayName, Identifier = partIdentifier };
                // Without a parent, the product is created as a Definition and its own id is
                // returned.
                if (parentId.IsNull)
                {
                    acadProduct.Visibility = ProductVisibility.Definition;
                    // Root product
                    containerId.UseForWrite(c => c.AddProcessProductRoot(acadProduct));
                    trans.AddNewlyCreatedDBObject(acadProduct, true);
                    trans.Commit();
                    return acadProduct.ObjectId;
                }
                else
                {
                    // With a parent, the product is still stored at the container's root but
                    // marked as Usage. A ProcessProductRef pointing to it is added under the
                    // parent, and the reference's id is returned instead of the product's.
                    acadProduct.Visibility = ProductVisibility.Usage;
                    // Root product
                    containerId.UseForWrite(c => c.AddProcessProductRoot(acadProduct));
                    trans.AddNewlyCreatedDBObject(acadProduct, true);
                    // Child product
                    var acadProductRef = new ProcessProductRef() { DisplayName = displayName };
                    parentId.UseForWrite(p => p.Children.Add(acadProductRef));
                    acadProductRef.Parent = parentId;
                    acadProductRef.Definition = new ObjectId<ProcessProduct>(acadProduct.Id);
                    trans.AddNewlyCreatedDBObject(acadProductRef, true);
                    trans.Commit();
                    return acadProductRef.ObjectId;
                }
            }
        }

        public static ObjectId CreateProcessProductReference(ObjectId<ProcessProduct> definitionId, ObjectId<ProcessProduct> parentId, string displayName)
        {
            // Both ids are required; a Null id throws ArgumentNullException before any transaction
            // is opened.
            if (definitionId == ObjectId<ProcessProduct>.Null)
                throw new ArgumentNullException("definitionId");
            if (parentId == ObjectId<ProcessProduct>.Null)
                throw new ArgumentNullException("parentId");

            using (var trans = parentId.Database.TransactionManager.StartTransaction())
            {
                // No new definition is created here. The reference points at an existing
                // definition and is appended to the parent's Children.
                var acadProductRef = new ProcessProductRef() { DisplayName = displayName, Definition = definitionId, Parent = parentId };
                parentId.UseForWrite(p => p.Children.Add(acadProductRef));
                trans.AddNewlyCreatedDBObject(acadProductRef, true);
                trans.Commit();
                return acadProductRef.ObjectId;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of product referencing a Product object.
        /// </summary>
        /// <param name="parentContainer">The parent container.</param>
        /// <param name="objectId">The ObjectId of the Product it references to.</param>
        public ProductInstance(ModelsContainer parentContainer, ObjectId<Product> objectId)
            : base(parentContainer, objectId)
        {
        }

        /// <summary>
        /// Create a new product with the given parent and display name.
        /// </summary>
        /// <param name="parentContainer">The parent container.</param>
        /// <param name="parentInstance">The parent product.</param>
        /// <param name="displayName">The display name.</param>
        private ProductInstance(ModelsContainer parentContainer, ProductInstance parentInstance, string displayName)
            : base(parentContainer, Create(parentContainer, parentInstance, displayName))
        {
        }

        /// <summary>
        /// Create a new product with the given parent and display name.
        /// </summary>
        /// <param name="parentContainer">The parent container.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="parentInstance">The parent product.</param>
        public ProductInstance(ModelsContainer parentContainer, string displayName, bool defaultName = true, ProductInstance parentInstance = null) : this(parentContainer, parentInstance, displayName)
        {
            // The event fires after the chained constructor has already created and committed the
            // database object. defaultName selects the code: true reports Create, false reports
            // Add.
            if (defaultName)
                ParentContainer.FireProductInstanceContainerModified(this, ModifyCode.Create);
            else
                ParentContainer.FireProductInstanceContainerModified(this, ModifyCode.Add);
        }
        #endregion

    }
}
