// The product's own expression helper (missing from the sources), written from part 003's call.
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.Utilities
{
    public static class ExpressionHelper
    {
        /// <summary>
        /// Lets the instance's property expressions use its key and non-key parameters: each
        /// parameter's value is entered under its name (key parameters win over non-key ones).
        /// </summary>
        public static void ExtendEvaluationParameterDictionary(FactoryAssetInstanceModel instance)
        {
            foreach (AssetKeyParameter p in instance.NonKeyParameterList)
                if (!string.IsNullOrEmpty(p.Name)) instance.EvaluationParameters[p.Name] = p.Value;
            foreach (AssetKeyParameter p in instance.KeyParameterList)
                if (!string.IsNullOrEmpty(p.Name)) instance.EvaluationParameters[p.Name] = p.Value;
        }
    }
}
