// The product's own variant helpers (missing from the sources), written from their callers.
using System;
using System.Collections.Generic;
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
