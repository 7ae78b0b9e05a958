// The product's own variant helpers (missing from the sources), written from their callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Objects;
using System.Globalization;
using System.Text.RegularExpressions;
using Autodesk.Factory.Core.Data.Interfaces;
using Autodesk.Factory.FactoryHost;

namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        /// <summary>A factory key parameter is one the document marks as a key parameter.</summary>
        public static bool IsFactoryKey(Inventor.Parameter parameter)
        {
            return parameter != null && parameter.IsKey;
        }

        /// <summary>
        /// The document's renamed parameters (a name other than the default "d" + number), name to
        /// value text; with keyOnly, only key parameters.
        /// </summary>
        public static IDictionary<string, string> GetRenamedParameters(Inventor.Document document, bool keyOnly)
        {
            var result = new Dictionary<string, string>();
            Inventor.Parameters parameters = GetActiveDocumentKeyParameters(document);
            if (parameters == null)
                return result;
            foreach (Inventor.Parameter p in parameters)
            {
                if (Regex.IsMatch(p.Name, "^d[0-9]+$") || (keyOnly && !p.IsKey))
                    continue;
                result[p.Name] = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>The host's converter between stored and shown values.</summary>
        public static IStringValueConverter GetConverter() => Host.StringValueConverter;

        /// <summary>The unit kind text of a variant table column that is not a parameter (CategoryTag, MaterialCategory).</summary>
        public static string GetInventorParameterTypeString(VariantsColumnType columnType, Inventor.Document document) => columnType.ToString();

        /// <summary>The named parameter of the document's definition; null when it has none.</summary>
        public static Inventor.Parameter GetInventorParameter(string parameterName, Inventor.Document document)
        {
            Inventor.Parameters parameters = GetActiveDocumentKeyParameters(document);
            if (parameters == null)
                return null;
            foreach (Inventor.Parameter p in parameters)
                if (p.Name == parameterName)
                    return p;
            return null;
        }

        /// <summary>Lists the document's key parameters (name, value, unit kind); false when the document has no parameters.</summary>
        public static bool GetInventorCurrentDocumentKeyParameters(List<InventorParameter> result, Inventor.Document document)
        {
            Inventor.Parameters parameters = GetActiveDocumentKeyParameters(document);
            if (parameters == null)
                return false;
            foreach (Inventor.Parameter p in parameters)
            {
                if (!IsFactoryKey(p))
                    continue;
                result.Add(new InventorParameter
                {
                    ParameterName = p.Name,
                    ParameterValue = Convert.ToString(p.Value, CultureInfo.InvariantCulture),
                    ParameterUnitsType = p.Units,
                    ParameterType = UnitKind(p)
                });
            }
            return true;
        }

        /// <summary>A value in database units (cm for lengths) as an expression in the document's length units.</summary>
        public static string GetParameterExpressionFromDatabaseUnit(double value, string parameterType, Inventor.Document document)
        {
            if (parameterType != "Length")
                return value.ToString("R", CultureInfo.InvariantCulture);
            double perUnit = document.UnitsOfMeasure.GetValueFromExpression("1", Inventor.UnitsTypeEnum.kDefaultDisplayLengthUnits);
            return (value / perUnit).ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>The parameter's value text for the value (the stand-in parameters have no value lists, so the value itself).</summary>
        public static string GetMatchedExpressionString(string parameterName, double value, Inventor.Document document) =>
            GetParameterExpressionFromDatabaseUnit(value, UnitKind(GetInventorParameter(parameterName, document)), document);

        /// <summary>Turns the variants' length values from document units into database units (cm).</summary>
        public static void UpdateVariantsToDataBaseUnit(Collection<Variant> variants, Inventor.Document document, bool keyOnly)
        {
            foreach (Variant variant in variants)
            {
                foreach (string name in new List<string>(variant.Parameters.Keys))
                {
                    Inventor.Parameter p = GetInventorParameter(name, document);
                    if (p == null || (keyOnly && !IsFactoryKey(p)) || UnitKind(p) != "Length")
                        continue;
                    if (double.TryParse(Convert.ToString(variant.Parameters[name], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                        variant.Parameters[name] = Convert.ToString(document.UnitsOfMeasure.GetValueFromExpression(v.ToString("R", CultureInfo.InvariantCulture), Inventor.UnitsTypeEnum.kDefaultDisplayLengthUnits), CultureInfo.InvariantCulture);
                }
            }
        }

        private static string UnitKind(Inventor.Parameter p)
        {
            if (p == null || !(p.Value is double))
                return "Text";
            switch (p.Units)
            {
                case "mm": case "cm": case "m": case "in": case "ft": return "Length";
                case "deg": case "rad": return "Angle";
                default: return "Unitless";
            }
        }

        /// <summary>The parameters of the document's part or assembly definition; null for other documents.</summary>
        public static Inventor.Parameters GetActiveDocumentKeyParameters(Inventor.Document document)
        {
            if (document is Inventor.PartDocument part)
                return part.ComponentDefinition.Parameters;
            if (document is Inventor.AssemblyDocument assembly)
                return assembly.ComponentDefinition.Parameters;
            return null;
        }
    }
}
