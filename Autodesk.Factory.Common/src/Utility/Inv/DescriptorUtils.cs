using System;

using Inventor;

namespace Autodesk.Factory.Common.Utility.Inv
{
    /// <summary>
    /// Reads and writes the two text model parameters that hold a part or assembly's descriptor and
    /// its extended descriptor.
    /// </summary>
    public static class DescriptorUtils
    {
        #region Constants
        public const string DescriptorParamName = "Factory_Descriptor";
        public const string DescriptorExtParamName = "Factory_Descriptor_Ext";
        #endregion Constants

        #region Public Methods
        /// <summary>
        /// Part-only overload; a null document throws on the first member access.
        /// </summary>
        public static void SetDescriptorData(PartDocument partDoc, string descriptor, string descriptorExt)
        {
            // Update Descriptor Parameters
            SetParameterValue(partDoc.ComponentDefinition.Parameters.ModelParameters, DescriptorParamName, descriptor);
            SetParameterValue(partDoc.ComponentDefinition.Parameters.ModelParameters, DescriptorExtParamName, descriptorExt);
        }

        /// <summary>Stores the starting value in the Factory_Descriptor parameter, unless the starting value refers to that parameter itself.</summary>
        /// <returns>The current parameter value if the starting value refers to the parameter, otherwise the stored starting value.</returns>
        public static string SetupDescriptorParameter(Document document, string startingValue)
        {
            // It needs to detect whether best starting value needs to be retrieved
            // A starting value of "=<Factory_Descriptor>" means keep what the document already
            // has: the current value is returned and nothing is written. If the parameter is
            // missing, an empty value is stored instead.
            if (startingValue == "=<" + DescriptorParamName + ">")
            {
                ModelParameter parameter = GetDescriptorParameter(document);

                if (parameter != null)
                    return parameter.Value.ToString();
                else
                    startingValue = string.Empty;
            }
            SetParameterValue(ModelParameters(document), DescriptorParamName, startingValue);
            return startingValue;
        }

        /// <summary>
        /// Same rule as the descriptor setup, for the extended descriptor:
        /// "=&lt;Factory_Descriptor_Ext&gt;" returns the stored value, or stores an empty one when
        /// absent.
        /// </summary>
        public static string SetupDescriptorExtParameter(Document document, string startingValue)
        {
            if (startingValue == "=<" + DescriptorExtParamName + ">")
            {
                ModelParameter parameter = GetDescriptorExtParameter(document);

                if (parameter != null)
                    return parameter.Value.ToString();
                else
                    startingValue = string.Empty;
            }
            SetParameterValue(ModelParameters(document), DescriptorExtParamName, startingValue);
            return startingValue;
        }

        /// <summary>
        /// Throws ArgumentException for documents that are neither part nor assembly.
        /// </summary>
        public static void SetDescriptorData(Document document, string descriptor, string descriptorExt)
        {         
            SetParameterValue(ModelParameters(document), DescriptorParamName, descriptor);
            SetParameterValue(ModelParameters(document), DescriptorExtParamName, descriptorExt);
        }

        /// <summary>
        /// Creates the parameter as a Text parameter on first use and updates it afterwards. A null
        /// collection is ignored quietly.
        /// </summary>
        public static void SetParameterValue(ModelParameters modelParameters, string parameterName, string parameterValue)
        {
            if (modelParameters != null)
            {
                // Get or Create the Parameter
                ModelParameter parameter = GetParameter(modelParameters, parameterName);
                if (parameter == null)
                {
                    parameter = modelParameters.AddByValue(parameterValue, "Text", parameterName);
                }
                else
                {
                    parameter.Value = parameterValue;
                }
            }
        }

        public static ModelParameter GetDescriptorParameter(Document document)
        {
            return GetParameter(document, DescriptorParamName);
        }

        public static ModelParameter GetDescriptorExtParameter(Document document)
        {
            return GetParameter(document, DescriptorExtParamName);
        }

        public static ModelParameter GetParameter(Document document, string parameterName)
        {
            return GetParameter(ModelParameters(document), parameterName);
        }

        /// <summary>
        /// Exact, case-sensitive name match; returns the first hit, or null when the collection is
        /// null or has no such name.
        /// </summary>
        public static ModelParameter GetParameter(ModelParameters modelParameters, string parameterName)
        {
            if (modelParameters != null)
            {
                foreach (ModelParameter modelParameter in modelParameters)
                {
                    // If found then break
                    if (modelParameter.Name == parameterName)
                    {
                        return modelParameter;
                    }
                }
            }

            return null;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Gets the model parameters of the specified document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        private static ModelParameters ModelParameters(this Document document)
        {
            // Only part and assembly documents carry model parameters here; any other document
            // type throws.
            if (document is PartDocument)
            {
                return ((PartDocument)document).ComponentDefinition.Parameters.ModelParameters;
            }
            else if (document is AssemblyDocument)
            {
                return ((AssemblyDocument)document).ComponentDefinition.Parameters.ModelParameters;
            }
            else
            {
                throw new ArgumentException("document");
            }
        }
        #endregion Private Methods
    }
}
