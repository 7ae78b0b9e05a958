using System;

using Autodesk.Factory.Core.Data.FactoryDataModel.Models;
using Autodesk.Factory.Core.Utilities;

using Inventor;
using Autodesk.Factory.Common;

using Attribute = Inventor.Attribute;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Utility class for Inventor documents
    /// </summary>
    public static class DocumentUtils
    {
        /// <summary>
        /// Verify if an Inventor document is AssemblyDocument.
        /// </summary>
        /// <param name="document">An Inventor document</param>
        /// <returns>True if the specified document is AssemblyDocument, False otherwise</returns>
        public static bool IsAssemblyDocument(Document document)
        {
            if (document is AssemblyDocument)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Get an Inventor document's ComponentDefinition.
        /// </summary>
        /// <param name="document">An Inventor document</param>
        /// <returns>The Inventor document's ComponentDefinition</returns>
        /// <exception cref="System.InvalidOperationException">The document is neither a part nor an assembly document.</exception>
        public static ComponentDefinition GetComponentDefinition(Document document)
        {
            // Assembly is tested before part; any other document type throws.
            AssemblyDocument assemblyDocument = document as AssemblyDocument;
            if (assemblyDocument != null)
            {
                return assemblyDocument.ComponentDefinition as ComponentDefinition;
            }
            PartDocument partDocument = document as PartDocument;
            if (partDocument != null)
            {
                return partDocument.ComponentDefinition as ComponentDefinition;
            }

            throw new InvalidOperationException("Unsupported document object type");
        }

        /// <summary>
        /// Retrieves or creates the BIM component for an inventor document
        /// </summary>
        /// <param name="document">Inventor document to get or create the BIM component with</param>
        /// <returns>The inventor BIMComponent of a document</returns>
        /// <remarks>This can not be called within Document Open because of thread requirement on inventor equipment</remarks>
        public static BIMComponent GetBIMComponent(Document document)
        {
            // Returns null for unsupported document types instead of throwing, unlike
            // GetComponentDefinition.
            AssemblyDocument assemblyDocument = document as AssemblyDocument;
            if (assemblyDocument != null)
            {
                return assemblyDocument.ComponentDefinition.BIMComponent;
            }
            PartDocument partDocument = document as PartDocument;
            if (partDocument != null)
            {
                return partDocument.ComponentDefinition.BIMComponent;
            }

            return null;
        }

        /// <summary>
        /// Gets the unit type of an inventor document
        /// </summary>
        /// <param name="document">Inventor document to get the BIMComponentUnitType with</param>
        /// <returns>The BIMUnitType of a document</returns>
        /// <remarks>This can not be called within Document Open because of thread requirement on inventor equipment</remarks>
        public static UnitType GetAssetUnitType(Document document)
        {
            // Unknown is returned only for a null document.
            UnitType lengthUnitType = UnitType.Unknown;

            if (document != null)
            {
                UnitsTypeEnum lengthUnits = document.UnitsOfMeasure.LengthUnits;

                //If length units is any metric unit, set the length unit type to Metric
                if (lengthUnits == UnitsTypeEnum.kCentimeterLengthUnits ||
                    lengthUnits == UnitsTypeEnum.kMeterLengthUnits ||
                    lengthUnits == UnitsTypeEnum.kMillimeterLengthUnits ||
                    lengthUnits == UnitsTypeEnum.kMicronLengthUnits)
                {
                    lengthUnitType = UnitType.Metric;
                }
                else
                {
                    lengthUnitType = UnitType.English;
                }
            }

            return lengthUnitType;
        }

        /// <summary>
        /// Retrieves or creates the PointClouds component for an inventor document
        /// </summary>
        /// <param name="document">Inventor document to get or create the PointClouds component with</param>
        /// <returns>The inventor PointClouds of a document</returns>
        /// <remarks>This can not be called within Document Open because of the need for a BIM license.</remarks>
        public static PointClouds GetPointClouds(Document document)
        {
            AssemblyDocument assemblyDocument = document as AssemblyDocument;
            if (assemblyDocument != null)
            {
                return assemblyDocument.ComponentDefinition.PointClouds;
            }
            PartDocument partDocument = document as PartDocument;
            if (partDocument != null)
            {
                return partDocument.ComponentDefinition.PointClouds;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the inventor document given the file path name
        /// </summary>
        /// <param name="filePath">The fully qualified name of the inventor document to return</param>
        /// <returns>The inventor document that is opened using the specified file path</returns>
        public static Document FindOpenDocument(string filePath)
        {
            // Paths are compared without regard to case, as Windows paths are. Throws if the
            // application is not set.
            foreach (Document openDocument in Global.InventorApplication.Documents)
            {
                if (openDocument.FullFileName.Equals(filePath, StringComparison.OrdinalIgnoreCase))
                {
                    return openDocument;
                }
            }

            return null;
        }
    }
}
