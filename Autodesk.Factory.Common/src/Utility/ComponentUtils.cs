using System;
using System.Collections.Generic;
using System.Linq;

using Inventor;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.Core.Misc;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Helpers shared by part and assembly component definitions. Methods that get any other
    /// definition type throw InvalidOperationException.
    /// </summary>
    public static class ComponentUtils
    {
        internal static ClientFeatures GetClientFeatures(ComponentDefinition componentDefinition)
        {
            if (componentDefinition == null)
                throw new ArgumentNullException("componentDefinition");

            PartComponentDefinition partCompDef = componentDefinition as PartComponentDefinition;
            if (partCompDef != null)
                return partCompDef.Features.ClientFeatures;

            AssemblyComponentDefinition assyCompDef = componentDefinition as AssemblyComponentDefinition;
            if (assyCompDef != null)
                return assyCompDef.Features.ClientFeatures;

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Collects model parameters first, then user parameters, keeping only those the variant
        /// helper counts as factory keys. The result may be empty but is never null.
        /// </summary>
        internal static IEnumerable<string> GetKeyParameterNames(ComponentDefinition componentDefinition)
        {
            PartComponentDefinition partCompDef = componentDefinition as PartComponentDefinition;
            if (partCompDef != null)
            {
                List<string> parameterAccumulator = new List<string>();
                foreach (Inventor.Parameter param in partCompDef.Parameters.ModelParameters)
                {
                    if (AssetVariantsHelper.IsFactoryKey(param))
                    {
                        parameterAccumulator.Add(param.Name);
                    }
                }

                foreach (Inventor.Parameter param in partCompDef.Parameters.UserParameters)
                {
                    if (AssetVariantsHelper.IsFactoryKey(param))
                    {
                        parameterAccumulator.Add(param.Name);
                    }
                }

                return parameterAccumulator;
            }

            AssemblyComponentDefinition assyCompDef = componentDefinition as AssemblyComponentDefinition;
            if (assyCompDef != null)
            {
                List<string> parameterAccumulator = new List<string>();
                foreach (Inventor.Parameter param in assyCompDef.Parameters.ModelParameters)
                {
                    if (AssetVariantsHelper.IsFactoryKey(param))
                    {
                        parameterAccumulator.Add(param.Name);
                    }
                }

                foreach (Inventor.Parameter param in assyCompDef.Parameters.UserParameters)
                {
                    if (AssetVariantsHelper.IsFactoryKey(param))
                    {
                        parameterAccumulator.Add(param.Name);
                    }
                }

                return parameterAccumulator;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Same order as the key-name list, but with every parameter: model names first, then user
        /// names.
        /// </summary>
        internal static IEnumerable<string> GetParameterNames(ComponentDefinition componentDefinition)
        {
            var partCompDef = componentDefinition as PartComponentDefinition;
            if (partCompDef != null)
            {
                var parameterAccumulator = new List<string>();
                foreach (Parameter param in partCompDef.Parameters.ModelParameters)
                {
                    parameterAccumulator.Add(param.Name);
                }

                foreach (Parameter param in partCompDef.Parameters.UserParameters)
                {
                    parameterAccumulator.Add(param.Name);
                }

                return parameterAccumulator;
            }

            var assyCompDef = componentDefinition as AssemblyComponentDefinition;
            if (assyCompDef != null)
            {
                List<string> parameterAccumulator = new List<string>();
                foreach (Parameter param in assyCompDef.Parameters.ModelParameters)
                {
                    parameterAccumulator.Add(param.Name);
                }

                foreach (Parameter param in assyCompDef.Parameters.UserParameters)
                {
                    parameterAccumulator.Add(param.Name);
                }

                return parameterAccumulator;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns false only for names made of 'd' and one or more digits, such as "d12". "d"
        /// alone, "dx" or "D3" count as renamed. An empty string throws.
        /// </summary>
        internal static bool IsRenamedParam(string initialName)
        {
            if ('d' == initialName.ElementAt(0))
            {
                int index = 1;
                while ((initialName.Count() > index) &&
                        (true == Char.IsNumber(initialName.ElementAt(index)) ))

                {
                    index++;
                }
                // index > 1 requires at least one digit, and reaching the end means no other
                // characters follow.
                if ((1 < index) && (index == initialName.Count()))
                {
                    //a dxx name, so not renamed
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Searches model parameters before user parameters, with an exact, case-sensitive match.
        /// Returns null for other definition types rather than throwing.
        /// </summary>
        internal static Inventor.Parameter GetParameterByName(
            ComponentDefinition componentDefinition,
            string parameterName)
        {
            PartComponentDefinition partCompDef = componentDefinition as PartComponentDefinition;
            if (partCompDef != null)
            {
                foreach (Inventor.Parameter param in partCompDef.Parameters.ModelParameters)
                {
                    if (param.Name == parameterName)
                    {
                        return param;
                    }
                }

                foreach (Inventor.Parameter param in partCompDef.Parameters.UserParameters)
                {
                    if (param.Name == parameterName)
                    {
                        return param;
                    }
                }
            }

            AssemblyComponentDefinition assyCompDef = componentDefinition as AssemblyComponentDefinition;
            if (assyCompDef != null)
            {
                foreach (Inventor.Parameter param in assyCompDef.Parameters.ModelParameters)
                {
                    if (param.Name == parameterName)
                    {
                        return param;
                    }
                }

                foreach (Inventor.Parameter param in assyCompDef.Parameters.UserParameters)
                {
                    if (param.Name == parameterName)
                    {
                        return param;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the lookup above, this name match ignores case and checks IsKey. Exactly one of
        /// the two casts is non-null for a part or assembly, so the other call returns false.
        /// </summary>
        internal static bool HasKeyParameter(ComponentDefinition componentDefinition, string parameterName)
        {
            return HasMatchingKeyParameter(componentDefinition as PartComponentDefinition   ,parameterName) ||
                   HasMatchingKeyParameter(componentDefinition as AssemblyComponentDefinition, parameterName);
        }

        /// <summary>
        /// Throws for definitions that are neither part nor assembly, because the name collector
        /// does.
        /// </summary>
        public static bool HasKeyParameter(ComponentDefinition componentDefinition)
        {
            IEnumerable<string> keyParams = GetKeyParameterNames(componentDefinition);

            return keyParams != null && keyParams.Any();
        }


        /// <summary>
        /// Checks whether the PartComponentDefinition has an ikey by asking it's parameters
        /// </summary>
        /// <param name="componentDefinition">the PartComponentDefinition to check</param>
        /// <param name="parameterName">the name of the key (parameter of the document) to check ignoring case</param>
        /// <returns>true if there is a key, false otherwise</returns>
        private static bool HasMatchingKeyParameter(PartComponentDefinition componentDefinition, string parameterName)
        {
            if (componentDefinition == null)
                return false;

            return HasMatchingKeyParameter(componentDefinition.Parameters, parameterName);
        }

        /// <summary>
        /// Checks whether the AssemblyComponentDefinition has an ikey by asking it's parameters
        /// </summary>
        /// <param name="componentDefinition">the AssemblyComponentDefinition to check</param>
        /// <param name="parameterName">the name of the key (parameter of the document) to check ignoring case</param>
        /// <returns>true if there is a key, false otherwise</returns>
        private static bool HasMatchingKeyParameter(AssemblyComponentDefinition componentDefinition, string parameterName)
        {
            if (componentDefinition == null)
                return false;

            return HasMatchingKeyParameter(componentDefinition.Parameters, parameterName);
        }

        /// <summary>
        /// Checks whether the paremeters have an ikey with a given name
        /// </summary>
        /// <param name="parameters">the Parameters collection to check them in</param>
        /// <param name="parameterName">the name of the parameter to check (ignore case)</param>
        /// <returns>true if the given name is a key, false otherwise</returns>
        private static bool HasMatchingKeyParameter(Inventor.Parameters parameters, string parameterName)
        {
            // User parameters are searched before model parameters; either kind counts as a match.
            foreach (Inventor.UserParameter parameter in parameters.UserParameters)
            {
                if (parameter.IsKey && parameter.Name.Equals(parameterName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            foreach (Inventor.ModelParameter parameter in parameters.ModelParameters)
            {
                if (parameter.IsKey && parameter.Name.Equals(parameterName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the next available name in the form "SquareTube:1" using the base name "SquareTube"
        /// </summary>
        /// <param name="componentOccurrences">Collection of ComponentOccurrences</param>
        /// <param name="desiredName">The base name of the part</param>
        /// <returns>name in the form "base name:number"</returns>
        public static string GetNextOccurrenceName(ComponentOccurrences componentOccurrences, string desiredName)
        {
            // Example: occurrences "Tube:1", "Tube:2", "Tube:10" give "Tube:11". The natural sort
            // puts 10 after 2, where an ordinal sort would not.
            const string colon = ":";
            string baseName = desiredName + colon;
            string nextAvailableName = baseName + "1";

            // With no occurrences, or none starting with "base:", numbering starts at 1.
            if (componentOccurrences.Count == 0)
                return nextAvailableName;

            List<string> occurrenceNames = new List<string>();

            foreach (ComponentOccurrence occurrence in componentOccurrences)
            {
                occurrenceNames.Add(occurrence.Name);
            }

            //Finds the names that start with the base name and its colon.
            List<string> sortedOccurrenceNames = occurrenceNames.FindAll(
                (s) =>
                {
                    // The prefix includes the colon, so "Tube" does not match "TubeX:3".
                    return s.StartsWith(baseName, StringComparison.Ordinal);
                });

            if (sortedOccurrenceNames.Count == 0)
                return nextAvailableName;

            sortedOccurrenceNames.Sort(NaturalSortFunction);

            // Only the highest-sorting name is parsed. Gaps such as a free ":2" are not reused.
            string last = sortedOccurrenceNames.Last();
            int numberStart = last.LastIndexOf(colon, StringComparison.Ordinal);
            numberStart = numberStart + colon.Length;

            int lastUsedNumber;

            if (int.TryParse(last.Substring(numberStart), out lastUsedNumber))
            {
                ++lastUsedNumber;
                nextAvailableName = baseName + lastUsedNumber.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // An empty result means the last suffix was not an integer (for example
                // "Tube:1a"). Callers must check for this.
                nextAvailableName = string.Empty;
            }


            return nextAvailableName;
        }

        /// <summary>
        /// Determines if the occurrence is a direct child of the edit target.
        /// </summary>
        /// <param name="editTargetOcc">The edit target occurrence.</param>
        /// <param name="compOcc">The occurrence to check if it's a direct child of the edit target.</param>
        /// <returns>True if the occurrence is a direct child of the edit target, False if it isn't.</returns>
        public static bool IsDirectChildOfEditTarget(ComponentOccurrence editTargetOcc, ComponentOccurrence compOcc)
        {
            // A null edit target means the top-level assembly, whose direct children have a path
            // length of 1.
            if (editTargetOcc == null) // the edit target must be the assembly the occurrence lives in
            {
                return compOcc.OccurrencePath.Count == 1;
            }

            // Both checks are needed: the depth alone could match a grandchild of another branch
            // at the same level.
            return compOcc.OccurrencePath.Count == editTargetOcc.OccurrencePath.Count + 1
                && compOcc.ParentOccurrence == editTargetOcc;
        }

        /// <summary>
        /// Determines if the occurrence is considered unresolved in the current context (suppressed missing occurrences are not).
        /// </summary>
        /// <param name="compOcc">The occurrence to check if it is unresolved in the current context.</param>
        /// <returns>True if the occurrence is unresolved, False otherwise.</returns>
        public static bool IsOccurrenceUnresolved(ComponentOccurrence compOcc)
        {
            DocumentDescriptor docDescriptor = compOcc.ReferencedDocumentDescriptor;
            // Suppressed occurrences with missing files are left out on purpose. A null descriptor
            // counts as resolved.
            return docDescriptor != null && docDescriptor.ReferenceMissing && !compOcc.Suppressed;
        }

        internal static int NaturalSortFunction(string x, string y)
        {
            return x.CompareToLogical(y);
        }
    }
}
