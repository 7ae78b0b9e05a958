/*
 * Helpers for connector classes: checking that a class file exists, showing the asset property
 * dialog, and working out new parameter values for an asset from its connector mappings.
 * PropagateAssetParameterValues takes the matching mappings of two condition contexts. It pairs
 * the parameter-sourced mappings by nominal name to copy target values, then adds the
 * constant-valued mappings. The values go through type-specific overloads, and these record a
 * parameter in the result only when it is a factory key and its value would actually change. The
 * returned map holds parameter names and new values and is not applied to the document here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Factory.Common.Asset;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;

using Inventor;

namespace Autodesk.Factory.Common.MachineKit
{
    public static class ConnectorClassUtil
    {
        /// <summary>
        /// The target library is checked first. The search covers the other asset libraries only
        /// when checkOtherAssetDirectories is true, and it stops at the first library that contains
        /// the file.
        /// </summary>
        public static bool ValidateConnectorClassExistence(string connectorClassName, string targetLibraryPath, bool checkOtherAssetDirectories)
        {
            string connectorClassFilePath = AssetDataService.GetConnectorClassFilePath(targetLibraryPath, connectorClassName);
            if (File.Exists(connectorClassFilePath))
            {
                return true;
            }

            //this is for legacy assets, connector classes may not reside in the same library as target asset
            if (checkOtherAssetDirectories == false)
            {
                return false;
            }

            List<LibraryInfo>  assetLibraryInfos = AssetDataService.GetAllAssetLibraries();
            foreach (LibraryInfo assetLibraryInfo in assetLibraryInfos)
            {
                if (File.Exists(AssetDataService.GetConnectorClassFilePath(assetLibraryInfo.Path, connectorClassName)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The form is disposed as soon as the modal dialog closes, and its result is returned to
        /// the caller.
        /// </summary>
        public static DialogResult ShowAssetPropertyForm (Document targetDoc)
        {
            using (var form = new AssetPropertyForm (targetDoc))
            {
                return form.ShowDialog ();
            }
        }

        /// <summary>Propagates the parameter values.</summary>
        /// <param name="targetAssetContext">Propagates values for which the value sources are AssetParameters.</param>
        public static NameValueMap PropagateAssetParameterValues(ConditionContext selfAssetContext, ConditionContext targetAssetContext)
        {
            if (selfAssetContext == null) throw new ArgumentNullException("selfAssetContext");
            if (targetAssetContext == null) throw new ArgumentNullException("targetAssetContext");

            IEnumerable<ParameterMapping> selfMappings = selfAssetContext.GetMatchingParameterMappings();
            IEnumerable<ParameterMapping> targetMappings = targetAssetContext.GetMatchingParameterMappings();

            // Parameter-sourced self mappings are joined to every target mapping that has the same
            // nominal parameter name, compared in lowercase using the current culture. Each pair
            // names the self parameter to update and the target parameter to read.
            var parameterValues = from selfMapping in selfMappings.Where(selfMapping => selfMapping.ValueSource == ValueSource.Parameter)
                                  join targetMapping in targetMappings
                                  on selfMapping.NominalParameter.ToLower(CultureInfo.CurrentCulture) equals targetMapping.NominalParameter.ToLower(CultureInfo.CurrentCulture)
                                  select new { selfParameterName = selfMapping.AssetParameter, targetParameterName = targetMapping.AssetParameter };

            // Note that ConditionContextMetricsCalculator.AccumulateMetric() consider only Constant mappings to match the match the asset connector context. 
            var constantValuedMappings = selfMappings.
                Where(selfMapping => selfMapping.ValueSource == ValueSource.Constant).
                Select(selfMapping => new {selfParameterName = selfMapping.AssetParameter, valueText = selfMapping.Value});

            var newValues = Global.InventorApplication.TransientObjects.CreateNameValueMap();
            var selfComponentDef = DocumentUtils.GetComponentDefinition(selfAssetContext.Document);
            var targetComponentDef = DocumentUtils.GetComponentDefinition(targetAssetContext.Document);

            // A pair is skipped when either named parameter cannot be found in its component
            // definition.
            foreach (var pair in parameterValues)
            {
                Parameter selfParameter = ComponentUtils.GetParameterByName(selfComponentDef, pair.selfParameterName);
                Parameter targetParameter = ComponentUtils.GetParameterByName(targetComponentDef, pair.targetParameterName);
                if (selfParameter != null && targetParameter != null)
                {
                    AppendNewSelfParameterValue(ref newValues, selfParameter, targetParameter);
                }
            }

            // Constant mappings are handled after the copied values and set a self parameter from
            // the mapping's literal Value text.
            foreach (var constantValuedMapping in constantValuedMappings)
            {
                Parameter selfParameter = ComponentUtils.GetParameterByName(selfComponentDef, constantValuedMapping.selfParameterName);
                if (selfParameter != null)
                {
                    AppendNewSelfParameterValueFromConstant(ref newValues, selfParameter, constantValuedMapping.valueText);
                }
            }

            return newValues;
        }

        /// <summary>
        /// The constant text is converted according to the parameter's current value type. A double
        /// uses invariant-culture parsing ("2.5"), and bool.Parse accepts "True" or "false" in any
        /// case. Text that does not parse throws FormatException. Parameters of any other value
        /// type are left out.
        /// </summary>
        private static void AppendNewSelfParameterValueFromConstant(ref NameValueMap newValues, Parameter selfParameter, string valueText)
        {
            if (AssetVariantsHelper.IsFactoryKey(selfParameter) == false)
                return;

            if (selfParameter.Value is double)
            {
                double value = double.Parse(valueText, CultureInfo.InvariantCulture);
                AppendNewSelfParameterValue(ref newValues, selfParameter, value);
            }
            else if (selfParameter.Value is bool)
            {
                bool value = bool.Parse(valueText);
                AppendNewSelfParameterValue(ref newValues, selfParameter, value);
            }
            else if (selfParameter.Value is string)
            {
                AppendNewSelfParameterValue(ref newValues, selfParameter, valueText);
            }
        }

        /// <summary>
        /// Values are copied only when both parameters currently hold the same runtime type, so a
        /// numeric self parameter is never fed a text target. Doubles are passed on through _Value,
        /// and bools are converted through their string form.
        /// </summary>
        private static void AppendNewSelfParameterValue(ref NameValueMap newValues, Parameter selfParameter, Parameter targetParameter)
        {
            // 只有在比例参数相同的时候，才能应用 新的target的值
            if (AssetVariantsHelper.IsFactoryKey(selfParameter) == false || selfParameter.Value.GetType() != targetParameter.Value.GetType())
                return;

            if (selfParameter.Value is double)
            {
                AppendNewSelfParameterValue(ref newValues, selfParameter, targetParameter._Value);
            }
            else if (selfParameter.Value is bool)
            {
                bool value = bool.Parse(targetParameter.Value.ToString());
                AppendNewSelfParameterValue(ref newValues, selfParameter, value);
            }
            else if (selfParameter.Value is string)
            {
                AppendNewSelfParameterValue(ref newValues, selfParameter, targetParameter.Value.ToString());
            }
        }


        /// <summary>
        /// Values closer than 1e-6 count as unchanged. With a current value of 10.0, a new value of
        /// 10.0000004 adds nothing, while 10.01 adds an entry.
        /// </summary>
        private static void AppendNewSelfParameterValue(ref NameValueMap newValues, Parameter selfParameter, double value)
        {
            if (Math.Abs(selfParameter._Value - value) < double_precision) return;
            newValues.Add(selfParameter.Name, value);
        }

        private static void AppendNewSelfParameterValue(ref NameValueMap newValues, Parameter selfParameter, bool value)
        {
            if((bool)selfParameter.Value == value) return;
            newValues.Add(selfParameter.Name, value);
        }


        /// <summary>
        /// The comparison ignores case, so "Steel" against "STEEL" adds no entry.
        /// </summary>
        private static void AppendNewSelfParameterValue(ref NameValueMap newValues, Parameter selfParameter, string value)
        {
            if ((selfParameter.Value as string).Equals(value, StringComparison.OrdinalIgnoreCase)) return;
            newValues.Add(selfParameter.Name, value);
        }

        // Double Equality: http://msdn.microsoft.com/en-us/library/vstudio/system.double.epsilon.aspx
        private const double double_precision = 0.000001;
    }
}
