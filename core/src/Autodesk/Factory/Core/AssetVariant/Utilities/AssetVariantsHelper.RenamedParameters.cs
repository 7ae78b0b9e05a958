using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        /// <summary>
        /// Adds the document's renamed parameters (those not under a generated name d0, d1, ...) to
        /// <paramref name="parameters"/>; true when there is at least one.
        /// </summary>
        public static bool GetInventorDocumentRenamedParameters(Inventor.Document document, ICollection<InventorParameter> parameters)
        {
            Inventor.ComponentDefinition definition = document is Inventor.PartDocument part ? (Inventor.ComponentDefinition)part.ComponentDefinition
                : document is Inventor.AssemblyDocument assembly ? assembly.ComponentDefinition : null;
            if (definition == null)
                return false;
            bool found = false;
            foreach (Inventor.Parameter parameter in definition.Parameters)
            {
                if (Regex.IsMatch(parameter.Name, @"^d\d+$"))
                    continue;
                parameters.Add(FamilyParameter(parameter));
                found = true;
            }
            return found;
        }

        /// <summary>A host parameter as a family parameter: its name, expression and units, its key mark, its value and
        /// its kind, in the form <see cref="GetInventorCurrentDocumentKeyParameters"/> writes.</summary>
        internal static InventorParameter FamilyParameter(Inventor.Parameter parameter) => new InventorParameter
        {
            ParameterName = parameter.Name, ParameterExpression = parameter.Expression, ParameterUnitsType = parameter.Units as string,
            IsKey = IsFactoryKey(parameter), ParameterValue = Convert.ToString(parameter.Value, CultureInfo.InvariantCulture), ParameterType = UnitKind(parameter)
        };
    }
}
