/*
 * Runs the refresh-assets flow for one document through a RefreshAssetsViewModel built in the
 * constructor. ShowDialog either reports that nothing is out of date or shows the refresh dialog,
 * and ExecuteRequest hands the work to the view model's OnExecute. MakeFilesEditable asks for edit
 * access to the document and, when sublayouts are included, to each sublayout document holding an
 * out-of-date instance chosen for update. The view model calls back into HighlightAssetInstances
 * to show or clear highlights, whose state is kept in m_highlightSet between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Inventor;
using Autodesk.Factory.Core.AssetUpdate.ViewModels;
using Autodesk.Factory.Core.AssetUpdate.Views;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Wpf.Dialogs;
using Autodesk.Factory.Core.Properties;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Design.Commands
{
    /// <summary>
    /// Command for Refresh Selected Assets
    /// </summary>
    internal class RefreshAssetsCommand
    {
        /// <summary>
        /// Holds the current highlight set, or null when nothing is highlighted; ClearHighlightSet
        /// empties it and resets it to null.
        /// </summary>
        private HighlightSet m_highlightSet;

        /// <summary>
        /// The RefreshAssetsViewModel
        /// </summary>
        public RefreshAssetsViewModel RefreshAssetsViewModel { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public RefreshAssetsCommand(Document document)
        {
            this.RefreshAssetsViewModel = new RefreshAssetsViewModel(document);

            //This determines if we are coming from AutoCAD or not

            RefreshAssetsViewModel.IsAutoCAD = false;
            // The view model invokes this callback with an on/off flag and a collection of
            // occurrence paths.
            RefreshAssetsViewModel.DoHighlight = HighlightAssetInstances;
                

        }
        /// <summary>
        /// ShowDialog for Refresh Assets. True only when the dialog's Refresh was pressed.
        /// </summary>
        public bool ShowDialog()
        {
            // When everything is already current, a message is shown and false is returned without
            // opening the dialog, so the caller sees the same result as a cancel.
            if (RefreshAssetsViewModel.IsUpToDate())
            {
                MessageBox.Show(Resource.RefreshAssets_AllUpToDate, Resource.RefreshAssets_Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            RefreshAssetsDialog dialog = new RefreshAssetsDialog { ViewModel = this.RefreshAssetsViewModel };
            // The nullable dialog result is compared to true, so a dialog closed as false or null
            // both yield false.
            return dialog.ShowDialogWithinMainWindow() == true;
        }
        /// <summary>
        /// Execute the request
        /// </summary>
        public void ExecuteRequest()
        {
            RefreshAssetsViewModel.OnExecute();
        }

        /// <summary>
        /// Make Files Editable
        /// </summary>
        /// <param name="doc"></param>
        public bool MakeFilesEditable(Document doc)
        {
            // The given document is always in the list, so it is requested even when no sublayout
            // documents are added.
            Collection<Document> documentsToMakeEditable = new Collection<Document>();
            documentsToMakeEditable.Add(doc);
            if (RefreshAssetsViewModel.IncludeSublayouts)
            {
                foreach (RefreshAssetsFamilyViewModel fam in RefreshAssetsViewModel.AssetFamilies.Where(x => x.ToUpdate))
                {
                    foreach (var inst in fam.Instances.Where(x => !x.IsInTopLayout && x.IsOutOfDate ))
                    {
                        ComponentOccurrence owner = inst.InstanceModel.NativeObject as ComponentOccurrence;
                        if (owner is null)
                            continue;
                        // owner.Parent.Document is the assembly that directly contains the
                        // occurrence, i.e. the sublayout file that has to become editable.
                        Document ownerDoc = owner.Parent.Document as Document;
                        if (ownerDoc is null)
                            continue;
                        // Skips documents already listed, so three out-of-date instances in one
                        // sublayout add that sublayout only once.
                        if (!documentsToMakeEditable.Contains(ownerDoc))
                            documentsToMakeEditable.Add(ownerDoc);

                    }
                }
            }
            return Autodesk.Factory.FileManagementSystem.Common.FactoryFileManagementSystem.MakeFilesEditable(documentsToMakeEditable.Select(x => x.FullFileName).ToArray(), false);
        }

        /// <summary>
        /// Highlight the asset instances in the view
        /// </summary>
        /// <param name="bHighlight"></param>
        private void HighlightAssetInstances(bool bHighlight, IEnumerable<List<object>> objects)
        {
            if (bHighlight)
                RebuildHighlightSet(objects);
            else
                ClearHighlightSet();
        }

        /// <summary>
        /// Rebuilds the highlight set for the instances passed in.
        /// </summary>
        /// <param name="objects"></param>
        void RebuildHighlightSet(IEnumerable<List<object>> objects)
        {

            // The old set is cleared first so instances from an earlier call stop being
            // highlighted.
            ClearHighlightSet();
            // The set is created on the application's active document, not on the document given
            // to the constructor.
            AssemblyDocument invAssemblyDoc = Autodesk.Factory.Common.Global.InventorApplication.ActiveDocument as AssemblyDocument;
            ComponentOccurrence activeOcc = invAssemblyDoc.ComponentDefinition.ActiveOccurrence;
            m_highlightSet = invAssemblyDoc.CreateHighlightSet();
            Color highlightColor = FactoryCommonUtility.InvFileUtils.GetHighlightColor();
            if (!(highlightColor is null))
                m_highlightSet.Color = highlightColor;

            foreach (List<object> occurrencePath in objects)
            {
                // Each list is a path of occurrences whose last element is the leaf to highlight.
                ComponentOccurrence compOcc = occurrencePath[occurrencePath.Count - 1] as ComponentOccurrence;
                if (occurrencePath.Count > 1)
                {
                    // Walks the path backwards, re-expressing the leaf as a proxy in each parent's
                    // context: for [A, B, C], C is proxied through B, then that result through A.
                    for (int i = occurrencePath.Count - 2; i >= 0; i--)
                    {
                        ((ComponentOccurrence)occurrencePath[i]).CreateGeometryProxy(compOcc, out object proxy);
                        compOcc = proxy as ComponentOccurrence;
                    }

                }
                if (!(activeOcc is null))
                {
                    // When an occurrence is active for in-place editing, the proxy is also taken
                    // through it before being added to the set.
                    activeOcc.CreateGeometryProxy(compOcc, out object proxy);
                    compOcc = proxy as ComponentOccurrence;
                }

                m_highlightSet.AddItem(compOcc);

            }
        }

        void ClearHighlightSet()
        {
            if (m_highlightSet != null)
            {
                m_highlightSet.Clear();
                m_highlightSet = null;
            }
        }
    }
}
