/*
 * Backs the asset properties dialog. The constructor turns the supplied Inventor parameters into
 * display strings and hands them, with the instance properties, to the summary, project,
 * descriptor and custom tab view models. It also seeds the simulation and layer view models from
 * the definition properties. Edits stay in those view models until ApplyChanges copies each tab's
 * state back into the same data model. The descriptor tab can also open or create an iLogic rule
 * that drives the document's descriptor parameters.
 */
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.AssetPublish.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.Utils.Misc;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;
using Autodesk.iLogic;
using Autodesk.iLogic.Core;
using System;
using System.Collections.Generic;
using Inventor;
using Autodesk.AutoCAD.Colors;
using Autodesk.Factory.Common.Properties;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;
using global::iLogic.UiBuilderConnect;

namespace Autodesk.Factory.Common.AssetProperties.ViewModels
{
    internal sealed class AssetPropertiesViewModel : ObservableObject
    {
        #region Private Members

        /// <summary>
        /// Shared with the dialog through DataModel. ApplyChanges writes into it and dereferences
        /// its DefinitionPropertiesDataModel, so that must be non-null by then.
        /// </summary>
        private AssetPropertiesDataModel m_dataModel;
        /// <summary>
        /// Assigned only in the constructor's data-model branch; when the data model or its
        /// definition model is null it stays null.
        /// </summary>
        private readonly INVLayerPropertiesViewModel m_LayerPropertiesViewModel;

        /// <summary>
        /// Name of the iLogic rule that DoEditiLogicRule opens if it exists and creates otherwise.
        /// </summary>
        private const string RuleName = "FactoryDescriptorRule";

        /// <summary>
        /// Needed for rule editing and descriptor parameter setup; when null, the descriptor tab's
        /// advanced action is not hooked up and DoEditiLogicRule does nothing.
        /// </summary>
        private Document m_document;

        #endregion

        #region Public Properties

        public AssetPropertiesDataModel DataModel
        {
            get => m_dataModel;
            set => m_dataModel = value;
        }

        /// <summary>
        /// The tab view models are created with this object and live as long as it; the constructor
        /// loads them and ApplyChanges saves them.
        /// </summary>
        private readonly SummaryPropertiesViewModel
            m_summaryPropertiesViewModel = new SummaryPropertiesViewModel();


        private readonly ProjectPropertiesViewModel
            m_projectPropertiesViewModel = new ProjectPropertiesViewModel();

        private readonly DescriptorsViewModel
            m_descriptorsViewModel = new DescriptorsViewModel();

        private readonly CustomPropertiesViewModel
            m_CustomViewModel = new CustomPropertiesViewModel();

        private readonly SimulationViewModel
            m_SimulationViewModel = new SimulationViewModel(true);

        #endregion

        #region Constructor

        /// <summary>
        /// parameters may be null, which leaves the parameter map empty.
        /// </summary>
        public AssetPropertiesViewModel(Document document, AssetPropertiesDataModel dataModel, ICollection<InventorParameter> parameters)
        {
            m_dataModel = dataModel;
            m_document = document;

            // Keyed by ParameterName, and only the first parameter with a given name is kept. For
            // example, two entries named d0 give one map entry holding the first entry's value.
            var selectedPartParameters = new Dictionary<string, FactoryParameter>();

            if (parameters != null)
            {
                foreach (InventorParameter parameter in parameters)
                {
                    if (!selectedPartParameters.ContainsKey(parameter.ParameterName))
                    {
                        // The value is formatted as text for its units type through the host's
                        // string converter, so the tabs receive strings rather than raw numbers.
                        string paramValueStr = Host.StringValueConverter.ValueAsString(null, parameter.ParameterValue, parameter.ParameterUnitsType, true, true);

                        FactoryParameter factoryParam = new FactoryParameter()
                        {
                            FactoryName = parameter.FactoryName,
                            ParameterValue = paramValueStr
                        };

                        selectedPartParameters.Add(parameter.ParameterName, factoryParam);
                    }
                }
            }


            // Without both a data model and a definition model, no tab is loaded and the layer
            // view model is not created.
            if (m_dataModel != null && m_dataModel.DefinitionPropertiesDataModel != null)
            {
                SummaryViewModel.AddParameters(selectedPartParameters);
                ProjectViewModel.AddParameters(selectedPartParameters);
                DescriptorsViewModel.AddParameters(selectedPartParameters);

                // DoAdvanced is set only when a document exists and iLogic loads; otherwise the
                // descriptor tab gets no rule-editing action.
                if (m_document != null && iLogicUtil.LoadiLogic())
                    this.DescriptorsViewModel.DoAdvanced = DoEditiLogicRule;

                // The three tabs read from the instance properties, while the simulation and layer
                // settings below come from the definition properties.
                SummaryViewModel.Load(m_dataModel.InstancePropertiesDataModel);
                ProjectViewModel.Load(m_dataModel.InstancePropertiesDataModel);
                DescriptorsViewModel.Load(m_dataModel.InstancePropertiesDataModel);



                SimulationViewModel.HasSimulationProperties = m_dataModel.DefinitionPropertiesDataModel.HasSimulationProperties;
                // The category text and data are set only when a current category exists; the
                // default category name is set in either case.
                if (m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory != null)
                {
                    SimulationViewModel.CategoryType = SimulationCategoryToString(m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory.Category);

                    // The view model holds the data model's category object itself; ApplyChanges
                    // stores a clone back.
                    SimulationViewModel.CurrentSimulationVieModel.Data = m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory;
                }
                SimulationViewModel.SetCategoryDefaultName(m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CategoryDefaultName);

                m_LayerPropertiesViewModel = new INVLayerPropertiesViewModel(m_dataModel.DefinitionPropertiesDataModel.LayerProperty);

                CustomViewModel.DisplayInCADSupported = true;
                // The custom tab receives the same parameter map that the other tabs were given.
                CustomViewModel.ParametersDict = selectedPartParameters;
                CustomViewModel.Load(m_dataModel.InstancePropertiesDataModel);
            }

            // Always false after construction; SetUpdateOnOthers is the only way to change it.
            UpdateOnOthers = false;
        }

        #region Private Functions

        /// <summary>
        /// Maps each simulation category to its localized resource label. A value outside the six
        /// handled cases yields an empty string.
        /// </summary>
        private string SimulationCategoryToString(SimulationCategory simCategory)
        {
            string simCategoryStr = "";

            if (simCategory == SimulationCategory.Processor)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_Processor;
            else if (simCategory == SimulationCategory.Source)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_Source;
            else if (simCategory == SimulationCategory.Buffer)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_Buffer;
            else if (simCategory == SimulationCategory.Operator)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_Operator;
            else if (simCategory == SimulationCategory.EndProduct)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_EndProduct;
            else if (simCategory == SimulationCategory.NotSet)
                simCategoryStr = Autodesk.Factory.Core.Properties.Resource.AssetProperties_Simulation_Category_Undefined;

            return simCategoryStr;
        }

        #endregion

        /// <summary>
        /// Serves as the descriptor tab's advanced action. Both texts are passed by ref: on entry
        /// they hold the user's descriptor expressions, and on exit they hold fixed expressions.
        /// </summary>
        private void DoEditiLogicRule(ref string descriptorText, ref string descriptorExtText)
        {
            if (m_document != null)
            {
                // Sets up the descriptor parameters in the document from the current texts and
                // keeps the returned texts. These become the rule's expressions if a new rule has
                // to be created.
                descriptorText = DescriptorUtils.SetupDescriptorParameter(m_document, descriptorText);
                descriptorExtText= DescriptorUtils.SetupDescriptorExtParameter(m_document, descriptorExtText);


                // An existing rule is opened for editing unchanged. Only a missing rule is
                // created, setting the descriptor and extended descriptor parameters to the two
                // texts.
                if (iLogicUtil.DoesRuleExist(RuleName))
                {
                    iLogicUtil.EditRule(RuleName);
                }
                else
                {
                    string[] paramNames = { DescriptorUtils.DescriptorParamName, DescriptorUtils.DescriptorExtParamName };
                    string[] exps = { descriptorText, descriptorExtText };
                    iLogicUtil.AddRuleToSetParameters(RuleName, paramNames, exps);
                }
                // Re-initialises the properties evaluator with the document's renamed parameters
                // and converter, so later evaluation sees the parameters the rule sets.
                DataModel.InitPropertiesEvaluator(AssetVariantsHelper.GetRenamedParameters(m_document, false), AssetVariantsHelper.GetConverter());

                // The caller receives these fixed expressions in place of the texts it passed in.
                descriptorText = "=<Factory_Descriptor>";
                descriptorExtText = "=<Factory_Descriptor_Ext>";
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the summary view model.
        /// </summary>
        /// <value>The summary view model.</value>
        public SummaryPropertiesViewModel SummaryViewModel
        {
            get { return m_summaryPropertiesViewModel; }
        }

        /// <summary>
        /// Gets the project view model.
        /// </summary>
        /// <value>The project view model.</value>
        public ProjectPropertiesViewModel ProjectViewModel
        {
            get { return m_projectPropertiesViewModel; }
        }
        /// <summary>
        /// Gets the Descriptors view model.
        /// </summary>
        /// <value>The descriptors view model.</value>
        public DescriptorsViewModel DescriptorsViewModel
        {
            get { return m_descriptorsViewModel; }
        }

        /// <summary>
        /// Gets the Custom properties view model.
        /// </summary>
        /// <value>The custom properties view model.</value>
        public CustomPropertiesViewModel CustomViewModel
        {
            get { return m_CustomViewModel; }
        }

        public INVLayerPropertiesViewModel LayerViewModel => m_LayerPropertiesViewModel;

        /// <summary>
        /// Read from the global core setting on every get rather than stored.
        /// </summary>
        public bool ShowSimulationProperties => FactoryCoreSettings.EnableProcessSimulationIntegration;

        public SimulationViewModel SimulationViewModel => m_SimulationViewModel;

        public bool UpdateOnOthers
        {
            get;
            private set;
        }

        public string SummaryTabHeader => Resources.AssetPropertiesTabGeneral;

        public string ProjectTabHeader => Resources.AssetPropertiesTabBOM;

        public string DescriptorTabHeader => Resources.AssetPropertiesTabDescriptor;

        #endregion

        #region Internal members

        /// <summary>
        /// Applies the changes.
        /// </summary>
        internal void ApplyChanges()
        {
            // Dereferences DefinitionPropertiesDataModel and LayerViewModel, so it relies on the
            // data model that the constructor loaded.
            m_dataModel.DefinitionPropertiesDataModel.HasSimulationProperties = SimulationViewModel.HasSimulationProperties;

            // Cleared first, so it stays null when there is no current simulation view model.
            // Otherwise a clone is stored, so later edits to the view model's data do not change
            // the saved category.
            m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory = null;
            if (SimulationViewModel.CurrentSimulationVieModel != null)
            {
                m_dataModel.DefinitionPropertiesDataModel.SimulationPropeties.CurrentCategory = m_SimulationViewModel.CurrentSimulationVieModel.Data.Clone();
            }

            // The layer property is kept only when automatic layering is defined; otherwise the
            // stored value is null.
            m_dataModel.DefinitionPropertiesDataModel.LayerProperty = null;
            if (LayerViewModel.DefineAutomaticLayering)
            {
                m_dataModel.DefinitionPropertiesDataModel.LayerProperty = LayerViewModel.LayerProperty;
            }

            // Each tab writes back into the same instance properties it loaded from.
            SummaryViewModel.Save(m_dataModel.InstancePropertiesDataModel);
            ProjectViewModel.Save(m_dataModel.InstancePropertiesDataModel);
            DescriptorsViewModel.Save(m_dataModel.InstancePropertiesDataModel);

            // Custom properties are copied under the "Custom" label instead of through a Save
            // call.
            m_dataModel.InstancePropertiesDataModel.CopyEditablePropertiesFrom(CustomViewModel.CustomProperties, "Custom");

        }

        internal void SetUpdateOnOthers(bool bUpdateOnOthers)
        {
            UpdateOnOthers = bUpdateOnOthers;
        }
        #endregion
    }
}
