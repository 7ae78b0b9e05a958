/*
 * Reads and writes the asset data of block references and block definitions as named xrecords,
 * kept as text in a sub-dictionary of each object's extension dictionary. The instance and
 * definition readers and writers all go through GetDataDictionary, which finds or creates that
 * sub-dictionary. They then use ReadString and WriteString, which join or split the text in
 * 2000-character pieces. Readers pass false, so they never create objects and treat a missing
 * dictionary as absent values; setters pass true, except the NPLS remover. Definitions also get
 * family and variant ids as xdata, and two helpers measure block extents. Every method works in
 * the caller's transaction except IsAssetInstance and IsAssetBasePointAtViewCenter, which start
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;
using Autodesk.Factory.Core.AssetService;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.DwgUtils;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    /// <summary>
    /// Stores and reads the asset data of factory asset instances (block references) and asset
    /// definitions (block table records). Instance data is kept as xrecords in a dictionary
    /// FACT_ASSET_INSTANCE of the reference's extension dictionary, definition data likewise in
    /// FACT_ASSET_DEFINITION of the definition's extension dictionary; the family and variant ids
    /// of a definition are also kept as FAMILY_ID/VARIANT_ID xdata pairs, which
    /// FDSModelExtensions.BuildAssetInstanceModel reads.
    /// </summary>
    public static class DwgAssetIdentifier
    {
        /// <summary>
        /// Names of the sub-dictionaries made inside the extension dictionary of a reference and of
        /// a definition, and the application name under which definition xdata is registered.
        /// </summary>
        private const string InstanceDictionaryName = "FACT_ASSET_INSTANCE";
        private const string DefinitionDictionaryName = "FACT_ASSET_DEFINITION";
        private const string FamilyApplicationName = "FACT_ACAD_ASSET_FAMILY";
        /// <summary>
        /// The full instance setter and the property setter write this as the DataVersion xrecord;
        /// an instance without that xrecord reads as version 0.
        /// </summary>
        private const int CurrentDataVersion = 2;
        // Xrecord strings are written in pieces of this size and joined again when read.
        private const int ChunkSize = 2000;

        /// <summary>
        /// Keys of the xrecords. Instance data can hold all of them; definition data uses only the
        /// parameter, bounding box and pivot keys.
        /// </summary>
        private const string FamilyNameKey = "FamilyName";
        private const string FamilyIdKey = "FamilyId";
        private const string InstanceNameKey = "InstanceName";
        private const string InstanceIdKey = "InstanceId";
        private const string LibraryVersionKey = "LibraryVersion";
        private const string KeyParametersKey = "KeyParameters";
        private const string InstancePropertiesKey = "InstanceProperties";
        private const string NonKeyParametersKey = "NonKeyParameters";
        private const string BoundingBoxKey = "BoundingBox";
        private const string PivotKey = "Pivot";
        private const string NPLSKey = "NPLS";
        private const string DataVersionKey = "DataVersion";

        #region Asset instance (block reference)

        /// <summary>
        /// Before opening, this rejects null, invalid and erased ids and any object whose class is
        /// not exactly BlockReference, so the cast below cannot fail. The exact match also turns
        /// away classes derived from BlockReference.
        /// </summary>
        public static bool IsAssetInstance(this ObjectId objectId)
        {
            if (objectId.IsNull || !objectId.IsValid || objectId.IsErased || objectId.ObjectClass != RXObject.GetClass(typeof(BlockReference)))
            {
                return false;
            }

            // Starts its own open-close transaction, so it can be called with no transaction
            // active; the other overload then starts a second one.
            using (Transaction tr = objectId.Database.TransactionManager.StartOpenCloseTransaction())
            {
                return IsAssetInstance((BlockReference)tr.GetObject(objectId, OpenMode.ForRead));
            }
        }

        public static bool IsAssetInstance(BlockReference blockReference)
        {
            // Without an extension dictionary there can be no instance data, so this returns
            // before any transaction.
            if (blockReference == null || blockReference.ExtensionDictionary.IsNull)
            {
                return false;
            }

            using (Transaction tr = blockReference.Database.TransactionManager.StartOpenCloseTransaction())
            {
                // Passing false never creates the dictionary, so the check leaves the drawing
                // unchanged. Either key is enough, so an instance holding only a FamilyId still
                // counts.
                DBDictionary data = GetDataDictionary(blockReference, tr, InstanceDictionaryName, false);
                return data != null && (data.Contains(FamilyNameKey) || data.Contains(FamilyIdKey));
            }
        }

        public static void GetAssetInstanceInfo(ObjectId blockRefId, Transaction transaction, out string familyName, out string instanceName,
            out string instanceId, out string libraryVersion, out string parameters, out string instanceProperties, out string nonKeyParameters,
            out string boundingBox, out string pivot)
        {
            // Missing values come back as empty strings, never null; if the dictionary itself is
            // missing, every value is empty.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForRead), transaction, InstanceDictionaryName, false);
            familyName = ReadString(data, transaction, FamilyNameKey) ?? string.Empty;
            instanceName = ReadString(data, transaction, InstanceNameKey) ?? string.Empty;
            instanceId = ReadString(data, transaction, InstanceIdKey) ?? string.Empty;
            libraryVersion = ReadString(data, transaction, LibraryVersionKey) ?? string.Empty;
            parameters = ReadString(data, transaction, KeyParametersKey) ?? string.Empty;
            instanceProperties = ReadString(data, transaction, InstancePropertiesKey) ?? string.Empty;
            nonKeyParameters = ReadString(data, transaction, NonKeyParametersKey) ?? string.Empty;
            boundingBox = ReadString(data, transaction, BoundingBoxKey) ?? string.Empty;
            pivot = ReadString(data, transaction, PivotKey) ?? string.Empty;
        }

        /// <summary>
        /// Writes the whole instance data in the current data version.
        /// </summary>
        public static void SetAssetInstanceInfo(ObjectId blockRefId, Transaction transaction, string familyName, string instanceName,
            string instanceId, string libraryVersion, string parameters, string instanceProperties, string nonKeyParameters,
            string boundingBox, string pivot)
        {
            // Opens the object for write and creates the dictionaries if needed. A null argument
            // erases that key's xrecord, since WriteString treats null as removal. FamilyId is not
            // touched here.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForWrite), transaction, InstanceDictionaryName, true);
            WriteString(data, transaction, FamilyNameKey, familyName);
            WriteString(data, transaction, InstanceNameKey, instanceName);
            WriteString(data, transaction, InstanceIdKey, instanceId);
            WriteString(data, transaction, LibraryVersionKey, libraryVersion);
            WriteString(data, transaction, KeyParametersKey, parameters);
            WriteString(data, transaction, InstancePropertiesKey, instanceProperties);
            WriteString(data, transaction, NonKeyParametersKey, nonKeyParameters);
            WriteString(data, transaction, BoundingBoxKey, boundingBox);
            WriteString(data, transaction, PivotKey, pivot);
            // Writes version 2 after the data, so the stored version matches the layout just
            // written.
            WriteString(data, transaction, DataVersionKey, CurrentDataVersion.ToString());
        }

        /// <summary>
        /// Writes the instance data for a family. With runtimeUpdate (a data migration of an
        /// instance already in the drawing) a null name, id, parameter list or property model keeps
        /// the stored value; properties that were never stored come from the family.
        /// </summary>
        public static void SetAssetInstanceInfo(ObjectId blockRefId, Transaction transaction, Family family, Rect3D boundingBox, Matrix3D pivot,
            string instanceName, string instanceId, List<AssetKeyParameter> keyParameters, List<AssetKeyParameter> nonKeyParameters,
            FactoryAssetInstancePropertyModel instanceProperties, bool runtimeUpdate)
        {
            // The stored values are read before anything is written, so the runtimeUpdate
            // fallbacks below see the old data; absent ones arrive as empty strings.
            string storedFamilyName, storedInstanceName, storedInstanceId, storedVersion, storedParameters, storedProperties, storedNonKeyParameters, storedBoundingBox, storedPivot;
            GetAssetInstanceInfo(blockRefId, transaction, out storedFamilyName, out storedInstanceName, out storedInstanceId, out storedVersion,
                out storedParameters, out storedProperties, out storedNonKeyParameters, out storedBoundingBox, out storedPivot);

            // Picks, in order: the given model, the stored text when runtimeUpdate is set and that
            // text is not blank, the family's default properties, or empty. Example: a null model,
            // runtimeUpdate true and a blank stored text give the family's properties.
            string properties = instanceProperties != null ? instanceProperties.SaveToString()
                : runtimeUpdate && !string.IsNullOrWhiteSpace(storedProperties) ? storedProperties
                : family.InstanceProperties != null ? family.InstanceProperties.SaveToString() : string.Empty;

            // Name and library version always come from the family, and bounding box and pivot are
            // always overwritten. Without runtimeUpdate, a null name, id or parameter list is
            // stored as an empty string.
            SetAssetInstanceInfo(blockRefId, transaction, family.Name,
                instanceName ?? (runtimeUpdate ? storedInstanceName : string.Empty),
                instanceId ?? (runtimeUpdate ? storedInstanceId : string.Empty),
                family.Version,
                keyParameters != null ? SerializableUtil.SerializeToString(keyParameters) : (runtimeUpdate ? storedParameters : string.Empty),
                properties,
                nonKeyParameters != null ? SerializableUtil.SerializeToString(nonKeyParameters) : (runtimeUpdate ? storedNonKeyParameters : string.Empty),
                SerializableUtil.SerializeToString(boundingBox),
                SerializableUtil.SerializeToString(pivot));

            // The string overload does not write FamilyId, so it is added here afterwards; the
            // dictionary exists by now, so this call only reopens it.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForWrite), transaction, InstanceDictionaryName, true);
            WriteString(data, transaction, FamilyIdKey, family.Id.ToString());
        }

        /// <summary>
        /// Returns the data version of the instance: 0 when no version is stored (data of the
        /// first format).
        /// </summary>
        public static int GetAssetInstanceDataVersion(ObjectId blockRefId, Transaction transaction)
        {
            // ReadString gives null for a missing key, and text that is not an integer also fails
            // TryParse; both cases return 0.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForRead), transaction, InstanceDictionaryName, false);
            int version;
            return int.TryParse(ReadString(data, transaction, DataVersionKey), out version) ? version : 0;
        }

        public static string GetAssetInstancePropertyInfo(this ObjectId blockRefId, Transaction transaction)
        {
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForRead), transaction, InstanceDictionaryName, false);
            return ReadString(data, transaction, InstancePropertiesKey) ?? string.Empty;
        }

        /// <summary>
        /// Writes the instance properties; they are stored in the current data version.
        /// </summary>
        public static void SetAssetInstancePropertyInfo(this ObjectId blockRefId, Transaction transaction, string instanceProperties)
        {
            // Writes the current version even if the other keys were written in an older layout; a
            // null value erases the property xrecord.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForWrite), transaction, InstanceDictionaryName, true);
            WriteString(data, transaction, InstancePropertiesKey, instanceProperties);
            WriteString(data, transaction, DataVersionKey, CurrentDataVersion.ToString());
        }

        public static bool GetAssetInstanceNPLSInfo(ObjectId blockRefId, Transaction transaction, out string nplsModel)
        {
            // Unlike GetAssetInstanceInfo, the out value is null rather than empty when nothing is
            // stored; the result is false for both null and empty.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForRead), transaction, InstanceDictionaryName, false);
            nplsModel = ReadString(data, transaction, NPLSKey);
            return !string.IsNullOrEmpty(nplsModel);
        }

        public static void SetAssetInstanceNPLSInfo(ObjectId blockRefId, Transaction transaction, string nplsModel)
        {
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForWrite), transaction, InstanceDictionaryName, true);
            WriteString(data, transaction, NPLSKey, nplsModel);
        }

        public static void RemoveAssetDataNPLSInfo(ObjectId blockRefId, Transaction transaction)
        {
            // With false, an instance without instance data gets a null dictionary and WriteString
            // does nothing; otherwise the null value erases the NPLS xrecord if present.
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockRefId, OpenMode.ForWrite), transaction, InstanceDictionaryName, false);
            WriteString(data, transaction, NPLSKey, null);
        }

        /// <summary>
        /// Returns the family id stored on the instance, else the FAMILY_ID of its block
        /// definition, else Guid.Empty.
        /// </summary>
        public static Guid GetAssetFamilyById(ObjectId blockRefId, Transaction transaction)
        {
            BlockReference blockReference = (BlockReference)transaction.GetObject(blockRefId, OpenMode.ForRead);
            // The instance's own FamilyId takes precedence; only an empty or missing one falls
            // back to the block definition.
            string familyId = ReadString(GetDataDictionary(blockReference, transaction, InstanceDictionaryName, false), transaction, FamilyIdKey);
            if (string.IsNullOrEmpty(familyId) && !blockReference.BlockTableRecord.IsNull)
            {
                DBObject definition = transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
                // The as cast gives null for a value that is not a string, and that null then
                // fails Guid.TryParse.
                familyId = XDataUtilities.GetNamedValueInXData(definition.GetXDataForApplication(FamilyApplicationName), DxfCode.ExtendedDataAsciiString, "FAMILY_ID") as string;
            }

            Guid result;
            // Null, or any text that is not a GUID, returns Guid.Empty.
            return Guid.TryParse(familyId, out result) ? result : Guid.Empty;
        }

        #endregion

        #region Asset definition (block table record)

        /// <summary>
        /// Marks a block definition as the definition of the context's family and variant, and
        /// stores the definition data (key and non-key parameters with the context's values, the
        /// bounding box in cm and the pivot) that instances of it take over.
        /// </summary>
        public static void SetAssetFamilyInfo(ObjectId blockTableRecordId, Transaction transaction, AssetInstanceContext context)
        {
            Family family = context.AssetFamily;
            DBObject definition = transaction.GetObject(blockTableRecordId, OpenMode.ForWrite);

            // The application name must be registered in the drawing before xdata under it can be
            // assigned; assigning xdata under an unregistered name fails.
            XDataUtilities.RegisterApplicationName(FamilyApplicationName, definition.Database);
            // The xdata holds name/value pairs in order: FAMILY_ID then the family id, VARIANT_ID
            // then the variant, or an empty string when no variant is active. The ResultBuffer is
            // disposed once it has been assigned.
            using (ResultBuffer xdata = new ResultBuffer(
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, FamilyApplicationName),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, "FAMILY_ID"),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, family.Id.ToString()),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, "VARIANT_ID"),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, context.ActiveAssetVariant ?? string.Empty)))
            {
                definition.XData = xdata;
            }

            var keyParameters = new List<AssetKeyParameter>();
            var nonKeyParameters = new List<AssetKeyParameter>();
            // With no family parameters both lists stay empty, yet both are still serialized and
            // written below.
            if (family.FamilyParameters != null)
            {
                foreach (InventorParameter familyParameter in family.FamilyParameters)
                {
                    AssetKeyParameter parameter = AssetUtils.FamilyParameterToInstanceParameter(familyParameter);
                    string value;
                    // A context value with the same name replaces the parameter's value;
                    // parameters without one keep the value the conversion gave them.
                    if (context.AssetParameters != null && context.AssetParameters.TryGetValue(parameter.Name, out value))
                    {
                        parameter.Value = value;
                    }
                    (familyParameter.IsKey ? keyParameters : nonKeyParameters).Add(parameter);
                }
            }

            // The definition was opened for write above, so creating its extension dictionary
            // needs no upgrade here.
            DBDictionary data = GetDataDictionary(definition, transaction, DefinitionDictionaryName, true);
            WriteString(data, transaction, KeyParametersKey, SerializableUtil.SerializeToString(keyParameters));
            WriteString(data, transaction, NonKeyParametersKey, SerializableUtil.SerializeToString(nonKeyParameters));
            WriteString(data, transaction, BoundingBoxKey, SerializableUtil.SerializeToString(GetAssetBlockBoundingBoxRect(blockTableRecordId, transaction)));
            // A definition's pivot is always the identity matrix.
            WriteString(data, transaction, PivotKey, SerializableUtil.SerializeToString(Matrix3D.Identity));
        }

        public static void GetAssetDefinitionInfo(ObjectId blockTableRecordId, Transaction transaction, out string parameters,
            out string nonKeyParameters, out string boundingBox, out string pivot)
        {
            DBDictionary data = GetDataDictionary(transaction.GetObject(blockTableRecordId, OpenMode.ForRead), transaction, DefinitionDictionaryName, false);
            parameters = ReadString(data, transaction, KeyParametersKey) ?? string.Empty;
            nonKeyParameters = ReadString(data, transaction, NonKeyParametersKey) ?? string.Empty;
            boundingBox = ReadString(data, transaction, BoundingBoxKey) ?? string.Empty;
            pivot = ReadString(data, transaction, PivotKey) ?? string.Empty;
        }

        /// <summary>
        /// The extents of the entities of a block definition, in cm; Rect3D.Empty when it has
        /// none.
        /// </summary>
        public static Rect3D GetAssetBlockBoundingBoxRect(ObjectId blockTableRecordId, Transaction transaction)
        {
            BlockTableRecord definition = (BlockTableRecord)transaction.GetObject(blockTableRecordId, OpenMode.ForRead);
            Extents3d? extents = null;
            // Skips members that are not entities, attribute definitions, and entities without
            // bounds, and grows one box over the rest.
            foreach (ObjectId entityId in definition)
            {
                Entity entity = transaction.GetObject(entityId, OpenMode.ForRead) as Entity;
                if (entity == null || entity is AttributeDefinition || !entity.Bounds.HasValue)
                {
                    continue;
                }

                Extents3d bounds = entity.Bounds.Value;
                if (extents.HasValue)
                {
                    // Extents3d is a struct, so this widens the local copy, which then replaces
                    // the running box. Example: (0,0,0)-(1,1,1) joined with (2,-1,0)-(3,0,1) gives
                    // (0,-1,0)-(3,1,1).
                    bounds.AddExtents(extents.Value);
                }
                extents = bounds;
            }

            // Rect3D.Empty results when no member had bounds; otherwise the box goes through ToCM
            // with the definition's database.
            return extents.HasValue ? extents.Value.ToRect3D().ToCM(definition.Database) : Rect3D.Empty;
        }

        /// <summary>
        /// Whether the base point of the asset's block (the drawing's model space when no block name
        /// is given) lies, in plan, at the centre of the drawing's view: the centre of the extents of
        /// the drawing's model space. False when the drawing cannot be read, the block is not in it
        /// or model space holds nothing with extents.
        /// </summary>
        public static bool IsAssetBasePointAtViewCenter(string dwgPath, string blockName)
        {
            // A drawing that does not load gives null, which ends the check with false.
            Database database = DatabaseUtilities.LoadDwg(dwgPath, false, true);
            if (database == null)
            {
                return false;
            }

            // The loaded database is disposed on exit. The transaction is only read from and never
            // committed, so disposing it aborts it with nothing lost.
            using (database)
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                BlockTable blockTable = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForRead);
                string name = string.IsNullOrEmpty(blockName) ? BlockTableRecord.ModelSpace : blockName;
                if (!blockTable.Has(name))
                {
                    return false;
                }

                BlockTableRecord block = (BlockTableRecord)tr.GetObject(blockTable[name], OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                Extents3d? extents = null;
                // Unlike GetAssetBlockBoundingBoxRect, every model-space entity with bounds counts
                // here, attribute definitions included.
                foreach (ObjectId entityId in modelSpace)
                {
                    Entity entity = tr.GetObject(entityId, OpenMode.ForRead) as Entity;
                    if (entity == null || !entity.Bounds.HasValue)
                    {
                        continue;
                    }

                    Extents3d bounds = entity.Bounds.Value;
                    if (extents.HasValue)
                    {
                        bounds.AddExtents(extents.Value);
                    }
                    extents = bounds;
                }

                if (!extents.HasValue)
                {
                    return false;
                }

                // The centre of the extents in plan, with Z ignored. Example: extents (0,0)-(10,4)
                // give (5,2), which matches a block origin of (5,2,7).
                Point2d center = new Point2d((extents.Value.MinPoint.X + extents.Value.MaxPoint.X) / 2, (extents.Value.MinPoint.Y + extents.Value.MaxPoint.Y) / 2);
                // IsEqualTo compares within the global default tolerance rather than exactly.
                return center.IsEqualTo(new Point2d(block.Origin.X, block.Origin.Y));
            }
        }

        #endregion

        #region Storage

        private static DBDictionary GetDataDictionary(DBObject owner, Transaction transaction, string name, bool createIfNotFound)
        {
            // An owner without an extension dictionary gives readers null; for writers, the owner
            // is upgraded to write if needed and the dictionary is created.
            if (owner.ExtensionDictionary.IsNull)
            {
                if (!createIfNotFound)
                {
                    return null;
                }
                if (!owner.IsWriteEnabled)
                {
                    owner.UpgradeOpen();
                }
                owner.CreateExtensionDictionary();
            }

            // The extension dictionary is opened for write only when creating, because SetAt below
            // needs it that way.
            DBDictionary extensionDictionary = (DBDictionary)transaction.GetObject(owner.ExtensionDictionary, createIfNotFound ? OpenMode.ForWrite : OpenMode.ForRead);
            if (extensionDictionary.Contains(name))
            {
                // The sub-dictionary is opened in the same mode, so writers get it write-enabled
                // for the SetAt in WriteString.
                return (DBDictionary)transaction.GetObject(extensionDictionary.GetAt(name), createIfNotFound ? OpenMode.ForWrite : OpenMode.ForRead);
            }
            if (!createIfNotFound)
            {
                return null;
            }

            // The new dictionary is added to its owner before the transaction registers it as a
            // new object.
            DBDictionary data = new DBDictionary();
            extensionDictionary.SetAt(name, data);
            transaction.AddNewlyCreatedDBObject(data, true);
            return data;
        }

        private static string ReadString(DBDictionary data, Transaction transaction, string key)
        {
            // Returns null for a missing dictionary, a missing key or an xrecord with no data;
            // callers turn that into an empty string, a version of 0 or a false result as they
            // need.
            if (data == null || !data.Contains(key))
            {
                return null;
            }

            Xrecord xrecord = (Xrecord)transaction.GetObject(data.GetAt(key), OpenMode.ForRead);
            if (xrecord.Data == null)
            {
                return null;
            }

            StringBuilder value = new StringBuilder();
            // Joins the pieces written by WriteString in order; a 5000-character value comes back
            // from pieces of 2000, 2000 and 1000.
            foreach (TypedValue typedValue in xrecord.Data.AsArray())
            {
                value.Append(typedValue.Value);
            }
            return value.ToString();
        }

        /// <summary>
        /// Writes a string as the xrecord named key; a null value removes the xrecord.
        /// </summary>
        private static void WriteString(DBDictionary data, Transaction transaction, string key, string value)
        {
            // A null dictionary, as returned by read-only lookups, makes the write do nothing.
            if (data == null)
            {
                return;
            }

            // Null means removal: an existing xrecord is erased, and a missing one is left alone.
            if (value == null)
            {
                if (data.Contains(key))
                {
                    transaction.GetObject(data.GetAt(key), OpenMode.ForWrite).Erase();
                }
                return;
            }

            Xrecord xrecord;
            if (data.Contains(key))
            {
                // An existing xrecord is reused and its whole data is replaced below, so no old
                // pieces remain.
                xrecord = (Xrecord)transaction.GetObject(data.GetAt(key), OpenMode.ForWrite);
            }
            else
            {
                xrecord = new Xrecord();
                data.SetAt(key, xrecord);
                transaction.AddNewlyCreatedDBObject(xrecord, true);
            }

            ResultBuffer buffer = new ResultBuffer();
            // Splits the text into pieces of at most ChunkSize. The start == 0 test makes an empty
            // string still store one empty piece. Example: 4500 characters give pieces of 2000,
            // 2000 and 500; exactly 2000 give one piece, because 2000 < 2000 fails.
            for (int start = 0; start < value.Length || start == 0; start += ChunkSize)
            {
                buffer.Add(new TypedValue((int)DxfCode.Text, value.Substring(start, Math.Min(ChunkSize, value.Length - start))));
            }
            xrecord.Data = buffer;
        }

        #endregion
    }
}
