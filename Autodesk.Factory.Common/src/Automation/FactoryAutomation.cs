using System;
using System.Runtime.InteropServices;

using Autodesk.Factory.Core.Misc;

using Inventor;

namespace Autodesk.Factory.Common.Automation
{
    /// <summary>
    /// Automation class that exposes various automation interfaces. 
    /// </summary>
    [ComVisible(true)]
    public sealed class FactoryAutomation : IDisposable
    {
        #region Members
        /// <summary>
        /// Factory design API object
        /// </summary>
        private IFactoryDesignApi m_designApi;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public FactoryAutomation()
        {
        }

        /// <summary>
        /// Constructor that takes a factory design API object
        /// </summary>
        /// <param name="designApi"></param>
        public FactoryAutomation(IFactoryDesignApi designApi)
        {
            // The design API may be null when the default constructor is used; every automation
            // method dereferences it inside the UI-thread call, so it must be set before any of
            // them is called.
            m_designApi = designApi;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique identifier of this application extension type.
        /// </summary>
        public string Identity
        {
            // This string identifies the extension type, so it must stay the same across builds
            // for callers that look it up.
            get { return "FactoryAutomation"; }
        }

        /// <summary>
        /// Gets factory design API object
        /// </summary>
        internal IFactoryDesignApi FactoryDesignApi
        {
            get
            {
                return m_designApi;
            }
        }

        /// <summary>
        /// Gets the Factory Design currency PublicAPI interface.
        /// </summary>
        public Autodesk.Factory.PublicAPI.Currency.IFactoryAPI PublicAPI
        {
            get
            {
                // The cast uses as, so this property returns null when the API instance does not
                // implement the currency interface, rather than throwing.
                return Autodesk.Factory.PublicAPI.API.Instance as Autodesk.Factory.PublicAPI.Currency.IFactoryAPI;
            }
        }
        #endregion

        /// <summary>
        /// Dispose this object
        /// </summary>
        public void Dispose()
        {
            // Dispose only drops the reference and does not release the design API; after it runs,
            // automation calls on this instance will fail.
            if (m_designApi != null)
            {
                m_designApi = null;
            }
        }

        #region Automation Methods

        /// <summary>
        /// Automation method, opens a layout file.
        /// </summary>
        /// <param name="layoutFilePath"></param>
        public bool OpenLayout(string layoutFilePath)
        {
            // Check input file
            if (!System.IO.File.Exists(layoutFilePath))
            {
                // The existence check runs on the calling thread before marshalling to the UI
                // thread, so a missing file throws without the UI thread ever being entered.
                throw new ArgumentException("Layout file does not exist", layoutFilePath);
            }

            return RunInUiThread.WrapperInvoke(() =>
            {
                return m_designApi.OpenLayout(layoutFilePath);
            });
        }

        /// <summary>
        /// Automation method, creates a new layout document from the templates.
        /// </summary>
        /// <returns></returns>
        public Inventor.Document NewLayout(bool isMetricTemplate)
        {
            // The isMetricTemplate argument is not passed on, so the template choice is left
            // entirely to the design API.
            return RunInUiThread.WrapperInvoke(() =>
            {
                return m_designApi.NewLayout();
            });
        }

        /// <summary>
        /// Automation method, inserts a component into the active assembly or drawing. 
        /// </summary>
        /// <param name="fullDocumentName"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        private ComponentOccurrence InsertAsset(string fullDocumentName, Matrix transform)
        {
            // Every call into the design API is marshalled to the UI thread through this wrapper,
            // because the host modelling objects are accessed from that thread.
            return RunInUiThread.WrapperInvoke(() =>
            {
                return m_designApi.InsertAsset(fullDocumentName, transform);
            });
        }

        /// <summary>
        /// Automation method, Inserts an ipt or ipn component into the document.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="familyId"></param>
        /// <param name="variantId"></param>
        /// <param name="customAssetFileName"></param>
        /// <param name="transform"></param>
        /// <returns></returns>
        public Inventor.ComponentOccurrence PlaceAsset(
            Inventor.Document document,
            Guid familyId,
            Guid variantId,
            string customAssetFileName,
            Inventor.Matrix transform)
        {
            // The generic argument is stated explicitly so the wrapper returns the component
            // occurrence type.
            return RunInUiThread.WrapperInvoke<Inventor.ComponentOccurrence>(() =>
            {
                return m_designApi.PlaceAsset(
                    document,
                    familyId,
                    variantId,
                    customAssetFileName,
                    transform);
            });
        }

        /// <summary>
        /// Automation method, resize component.
        /// </summary>
        /// <param name="componentOccurrence"></param>
        /// <param name="parameters"></param>
        /// <param name="isDatabaseValue"></param>
        /// <returns></returns>
        public int ResizeComponent(ComponentOccurrence componentOccurrence, NameValueMap parameters, bool isDatabaseValue)
        {
            return RunInUiThread.WrapperInvoke<int>(() =>
            {
                return m_designApi.ResizeComponent(componentOccurrence, parameters, isDatabaseValue);
            });
        }

        /// <summary>
        /// Automation method, create a planar sketch.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public PlanarSketch CreateSketch(Document document)
        {
            return RunInUiThread.WrapperInvoke(() =>
            {
                return m_designApi.CreateSketch(document);
            });
        }

        /// <summary>
        /// Automation method, imports dwg solids.
        /// </summary>
        /// <param name="fullDocumentName"></param>
        /// <param name="solidsToSinglePart"></param>
        public void ImportDwgSolidsAsset(string fullDocumentName, bool solidsToSinglePart)
        {
            // Void actions use the wrapper overload without a result; any exception the call
            // raises on the UI thread comes back to the caller through the wrapper.
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.ImportDwgSolidsAsset(fullDocumentName, solidsToSinglePart);
            });
        }

        /// <summary>
        /// Automation method, Imports an asset (collection of documents contained within a folder). 
        /// </summary>
        /// <param name="fullDocumentName"></param>
        public void ImportAsset(string fullDocumentName)
        {
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.ImportAsset(fullDocumentName);
            });
        }

        /// <summary>
        /// Automation method, Generates 2D Views for the model. 
        /// </summary>
        /// <param name="document"></param>
        /// <param name="targetFile"></param>
        public void Generate2DView(
            Document document,
            string targetFile)
        {
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.Generate2DView(
                    document,
                    targetFile);
            });
        }

        /// <summary>
        /// Automation method, chnage IAssetMemeber in ActiveModel. 
        /// </summary>
        /// <param name="componentOccurrence"></param>
        /// <param name="variantName"></param>
        public void ChangeIAssetMember(ComponentOccurrence componentOccurrence, string variantName)
        {
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.ChangeIAssetMember(componentOccurrence, variantName);
            });
        }

        /// <summary>
        /// Automation method, Generates a thumbnail for the model. 
        /// </summary>
        /// <param name="document"></param>
        /// <param name="targetFile"></param>
        public void GenerateThumbnail(
            Document document,
            string targetFile)
        {
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.GenerateThumbnail(
                    document,
                    targetFile);
            });
        }

        /// <summary>
        /// Automation method, Edits an asset.
        /// </summary>
        /// <param name="assetFolder"></param>
        public void EditInvAsset(string assetFolder)
        {
            RunInUiThread.WrapperInvoke(() =>
            {
                m_designApi.EditInvAsset(assetFolder);
            });
        }

        #endregion Automation Methods
    }
}
