/*
 * Sorts block attributes into EAnnotationType by their tag, finds those attributes on block
 * references, adds AssetTag and AssetTagExtended definitions and references, gets or creates the
 * annotation layers and text styles, and reads and writes the FACT_ACAD_ANNOTATION xdata marker.
 * AddAssetTagAttributeDefinition checks the block definition with HasAssetTagAttributeDefinition,
 * then gets its layer from GetOrCreateAnnotationLayer, which marks a layer it creates through
 * AddAnnotationXData. IsBIMConnector and IsPointCloud read that marker through IsAnnotationBlock
 * and HasAnnotationXData. Most methods work inside the caller's transaction; IsAnnotationBlock
 * starts its own open-close transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Core.Settings;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// The annotations of asset blocks: the AssetTag, AssetTagExtended, Descriptor and
    /// DescriptorExtended attributes, the annotation layers and text style, and the
    /// FACT_ACAD_ANNOTATION xdata that marks annotation blocks (BIM connectors, point clouds).
    /// </summary>
    public static class AnnotationUtils
    {
        /// <summary>
        /// Registered application name under which annotation xdata is written and read;
        /// AddAnnotationXData and HasAnnotationXData must use the same name, or markers written by
        /// one are not found by the other.
        /// </summary>
        private const string AnnotationApplicationName = "FACT_ACAD_ANNOTATION";
        /// <summary>
        /// Tags compared by the switch in GetAnnotationType; the match is exact and case-sensitive,
        /// so a tag that differs only in case maps to eNone.
        /// </summary>
        private const string AssetTagTag = "AssetTag";
        private const string AssetTagExtendedTag = "AssetTagExtended";
        private const string DescriptorTag = "Descriptor";
        private const string DescriptorExtendedTag = "DescriptorExtended";

        /// <summary>
        /// Definitions and references are classified by the same tag mapping, so a reference
        /// created from an AssetTag definition also reads back as eAssetTag.
        /// </summary>
        public static EAnnotationType GetAnnotationAttributeType(AttributeDefinition attributeDefinition)
        {
            return GetAnnotationType(attributeDefinition.Tag);
        }

        public static EAnnotationType GetAnnotationAttributeType(AttributeReference attributeReference)
        {
            return GetAnnotationType(attributeReference.Tag);
        }

        public static bool IsAnnotationAttribute(AttributeDefinition attributeDefinition)
        {
            return GetAnnotationAttributeType(attributeDefinition) != EAnnotationType.eNone;
        }

        /// <summary>
        /// A null tag matches no case and falls to the default, giving eNone.
        /// </summary>
        private static EAnnotationType GetAnnotationType(string tag)
        {
            switch (tag)
            {
                case AssetTagTag: return EAnnotationType.eAssetTag;
                case AssetTagExtendedTag: return EAnnotationType.eAssetTagExtended;
                case DescriptorTag: return EAnnotationType.eDescriptor;
                case DescriptorExtendedTag: return EAnnotationType.eDescriptorExtended;
                default: return EAnnotationType.eNone;
            }
        }

        /// <summary>
        /// Finds the annotation attribute references of a block reference, opened in the given
        /// mode; those it lacks come back null.
        /// </summary>
        public static void GetAnnotationAttributes(Transaction transaction, BlockReference blockReference, OpenMode openMode,
            out AttributeReference assetTag, out AttributeReference assetTagExtended, out AttributeReference descriptor, out AttributeReference descriptorExtended)
        {
            // All four outputs are set to null first so they are assigned even when the collection
            // is empty; if two attributes share a tag, the later one in the collection wins.
            assetTag = assetTagExtended = descriptor = descriptorExtended = null;
            foreach (ObjectId attributeId in blockReference.AttributeCollection)
            {
                // Erased ids stay in the attribute collection and are skipped before GetObject,
                // which fails on erased objects when opened this way.
                if (attributeId.IsErased)
                {
                    continue;
                }

                // Every unerased attribute is opened in openMode, not only the annotation ones, so
                // ForWrite opens them all for write in the caller's transaction.
                AttributeReference attribute = (AttributeReference)transaction.GetObject(attributeId, openMode);
                switch (GetAnnotationAttributeType(attribute))
                {
                    case EAnnotationType.eAssetTag: assetTag = attribute; break;
                    case EAnnotationType.eAssetTagExtended: assetTagExtended = attribute; break;
                    case EAnnotationType.eDescriptor: descriptor = attribute; break;
                    case EAnnotationType.eDescriptorExtended: descriptorExtended = attribute; break;
                }
            }
        }

        /// <summary>
        /// Erased attributes remain in the collection, so this can be lower than the collection's
        /// Count.
        /// </summary>
        public static int CountUnerasedAttributes(BlockReference blockReference)
        {
            int count = 0;
            foreach (ObjectId attributeId in blockReference.AttributeCollection)
            {
                if (!attributeId.IsErased)
                {
                    count++;
                }
            }
            return count;
        }

        public static void HasAssetTagAttributeDefinition(Transaction transaction, ObjectId blockTableRecordId, out bool hasAssetTag, out bool hasAssetTagExtended)
        {
            // Flags start false and are OR-ed per definition, so the entity order in the block
            // does not matter and one match per tag is enough.
            hasAssetTag = hasAssetTagExtended = false;
            foreach (ObjectId id in (BlockTableRecord)transaction.GetObject(blockTableRecordId, OpenMode.ForRead))
            {
                // Entities that are not attribute definitions give null here and are skipped.
                AttributeDefinition attributeDefinition = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                if (attributeDefinition != null)
                {
                    EAnnotationType type = GetAnnotationAttributeType(attributeDefinition);
                    hasAssetTag |= type == EAnnotationType.eAssetTag;
                    hasAssetTagExtended |= type == EAnnotationType.eAssetTagExtended;
                }
            }
        }

        /// <summary>
        /// Adds the AssetTag definition (unless hasAssetTag) and, when missing, the
        /// AssetTagExtended definition one text height below it, on the asset tag layer.
        /// </summary>
        public static void AddAssetTagAttributeDefinition(Database database, Transaction transaction, ObjectId blockTableRecordId, double textHeight,
            Point3d position, bool hasAssetTag)
        {
            bool hasTag, hasTagExtended;
            // The block definition is checked before it is opened for write, so a tag already
            // defined is never added twice.
            HasAssetTagAttributeDefinition(transaction, blockTableRecordId, out hasTag, out hasTagExtended);

            BlockTableRecord blockDefinition = (BlockTableRecord)transaction.GetObject(blockTableRecordId, OpenMode.ForWrite);
            // The layer is created when missing, its name comes from the current annotation
            // settings, and both new definitions share it.
            ObjectId layerId = database.GetOrCreateAnnotationLayer(transaction, AnnotationSettings.CurrentSettings.AssetTagLayer, AssetTagTag, true);
            // The hasAssetTag argument lets the caller skip the AssetTag definition even when the
            // block lacks it; AssetTagExtended depends only on the block's own definitions.
            if (!hasAssetTag && !hasTag)
            {
                AddAttributeDefinition(transaction, blockDefinition, AssetTagTag, position, textHeight, layerId);
            }
            if (!hasTagExtended)
            {
                // One text height lower, for example position (10, 20, 0) with height 2.5 puts
                // AssetTagExtended at (10, 17.5, 0).
                AddAttributeDefinition(transaction, blockDefinition, AssetTagExtendedTag, new Point3d(position.X, position.Y - textHeight, position.Z), textHeight, layerId);
            }
        }

        private static void AddAttributeDefinition(Transaction transaction, BlockTableRecord blockDefinition, string tag, Point3d position, double textHeight, ObjectId layerId)
        {
            AttributeDefinition attributeDefinition = new AttributeDefinition();
            attributeDefinition.Tag = tag;
            // The prompt repeats the tag and the default value is empty.
            attributeDefinition.Prompt = tag;
            attributeDefinition.TextString = string.Empty;
            attributeDefinition.Position = position;
            // With MiddleCenter justification the text is placed by AlignmentPoint, so it gets the
            // same point and the text is centred on position.
            attributeDefinition.Justify = AttachmentPoint.MiddleCenter;
            attributeDefinition.AlignmentPoint = position;
            attributeDefinition.Height = textHeight;
            // Unlocked, the attribute can be moved on its own within each block reference.
            attributeDefinition.LockPositionInBlock = false;
            // When the layer lookup gave ObjectId.Null, the layer is left unset here.
            if (!layerId.IsNull)
            {
                attributeDefinition.LayerId = layerId;
            }
            // The definition must be appended to the block (opened for write by the caller) before
            // the transaction takes it over as a new object.
            blockDefinition.AppendEntity(attributeDefinition);
            transaction.AddNewlyCreatedDBObject(attributeDefinition, true);
        }

        /// <summary>
        /// Adds to the block reference the attribute reference of a definition, placed by the
        /// reference's transform; annotation attributes take the given text height.
        /// </summary>
        public static AttributeReference AddAttributeReference(Transaction transaction, BlockReference blockReference, AttributeDefinition attributeDefinition,
            EAnnotationType annotationType, double textHeight)
        {
            AttributeReference attributeReference = new AttributeReference();
            // Copies the definition's properties and applies the reference's BlockTransform, so
            // the attribute follows the reference's position, rotation and scale.
            attributeReference.SetAttributeFromBlock(attributeDefinition, blockReference.BlockTransform);
            // Set after SetAttributeFromBlock so it overrides the height copied from the
            // definition; plain attributes, or a height of zero or less, keep that copied height.
            if (annotationType != EAnnotationType.eNone && textHeight > 0)
            {
                attributeReference.Height = textHeight;
            }

            // Appending needs the reference open for write; it is upgraded only when it was opened
            // for read.
            if (!blockReference.IsWriteEnabled)
            {
                blockReference.UpgradeOpen();
            }
            blockReference.AttributeCollection.AppendAttribute(attributeReference);
            transaction.AddNewlyCreatedDBObject(attributeReference, true);
            return attributeReference;
        }

        /// <summary>
        /// Returns the layer of the given name, creating it when missing and create is set (else
        /// ObjectId.Null), and marks it with the annotation it holds.
        /// </summary>
        public static ObjectId GetOrCreateAnnotationLayer(this Database database, Transaction transaction, string layerName, string annotationName, bool create)
        {
            // The table is opened for read and upgraded only when a layer must be added.
            LayerTable layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
            // An existing layer is returned as found, so only layers created here get the
            // annotation xdata.
            if (layerTable.Has(layerName))
            {
                return layerTable[layerName];
            }
            // With create false a missing layer gives ObjectId.Null, which AddAttributeDefinition
            // treats as leaving the layer unset.
            if (!create)
            {
                return ObjectId.Null;
            }

            LayerTableRecord layer = new LayerTableRecord();
            layer.Name = layerName;
            layerTable.UpgradeOpen();
            // The layer must be added to the table before AddAnnotationXData, which reads the
            // object's Database to register the application name.
            ObjectId layerId = layerTable.Add(layer);
            transaction.AddNewlyCreatedDBObject(layer, true);
            AddAnnotationXData(layer, annotationName, true);
            return layerId;
        }

        /// <summary>
        /// Returns the text style named after the annotation font, creating it when missing.
        /// isReadOnly tells that the style found comes from an external reference and cannot be
        /// changed.
        /// </summary>
        public static ObjectId GetOrCreateAnnotationTextStyle(this Database database, Transaction transaction, string fontName, bool annotative, out bool isReadOnly)
        {
            TextStyleTable textStyleTable = (TextStyleTable)transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead);
            if (textStyleTable.Has(fontName))
            {
                ObjectId existingId = textStyleTable[fontName];
                // IsDependent is set for symbols coming from an external reference.
                isReadOnly = ((TextStyleTableRecord)transaction.GetObject(existingId, OpenMode.ForRead)).IsDependent;
                return existingId;
            }

            // A style created here belongs to this drawing, so it is never read-only.
            isReadOnly = false;
            TextStyleTableRecord textStyle = new TextStyleTableRecord();
            textStyle.Name = fontName;
            // The style name and its font file are both the given font name.
            textStyle.FileName = fontName;
            textStyle.Annotative = annotative ? AnnotativeStates.True : AnnotativeStates.False;
            textStyleTable.UpgradeOpen();
            ObjectId textStyleId = textStyleTable.Add(textStyle);
            transaction.AddNewlyCreatedDBObject(textStyle, true);
            return textStyleId;
        }

        public static bool IsBIMConnector(BlockReference blockReference)
        {
            // The annotation name must match the one written by AddAnnotationXData for these
            // blocks.
            return IsAnnotationBlock(blockReference, "BIMConnector");
        }

        public static bool IsPointCloud(BlockReference blockReference)
        {
            return IsAnnotationBlock(blockReference, "PointCloud");
        }

        /// <summary>
        /// A reference is the given annotation block when it or its block definition carries
        /// that annotation's xdata.
        /// </summary>
        private static bool IsAnnotationBlock(BlockReference blockReference, string annotationName)
        {
            // The reference's own xdata is checked first, which needs no transaction.
            if (HasAnnotationXData(blockReference, annotationName))
            {
                return true;
            }
            // With no block definition there is nothing more to check.
            if (blockReference.BlockTableRecord.IsNull)
            {
                return false;
            }

            // Read-only work, so the open-close transaction is disposed without a commit.
            using (Transaction transaction = blockReference.Database.TransactionManager.StartOpenCloseTransaction())
            {
                return HasAnnotationXData(transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead), annotationName);
            }
        }

        public static bool HasAnnotationXData(DBObject dbObject, string annotationName)
        {
            // GetXDataForApplication gives null when the object has no xdata for this application.
            using (ResultBuffer xdata = dbObject.GetXDataForApplication(AnnotationApplicationName))
            {
                return xdata != null && XDataUtilities.ContainsDataInResultBuffer(xdata, DxfCode.ExtendedDataAsciiString, annotationName);
            }
        }

        /// <summary>
        /// Replaces the object's FACT_ACAD_ANNOTATION xdata with the annotation name. The object
        /// must be open for write.
        /// </summary>
        public static void AddAnnotationXData(DBObject dbObject, string annotationName, bool registerApplication)
        {
            // An application name must be registered in the drawing before xdata under it can be
            // set; callers that know it is registered can pass false.
            if (registerApplication)
            {
                XDataUtilities.RegisterApplicationName(AnnotationApplicationName, dbObject.Database);
            }

            // The buffer starts with the application-name entry, followed by one string holding
            // the annotation name.
            using (ResultBuffer xdata = new ResultBuffer(
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, AnnotationApplicationName),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, annotationName)))
            {
                // Setting XData replaces only this application's group, so an object carries one
                // annotation name at a time.
                dbObject.XData = xdata;
            }
        }
    }
}
