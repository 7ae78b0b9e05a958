/*
 * Hosts a WPF search view inside a borderless form and binds it to a new search view model.
 * Initialize must run before ClearState, because the model field stays null until then.
 */
using Autodesk.Factory.Core.Search.Views;
using Autodesk.Factory.Core.Search.ViewModels;
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Autodesk.Factory.Common.UI
{
    public partial class AnnotationSearchForm : CommonForm
    {
        private Autodesk.Factory.Core.Search.ViewModels.SearchViewModel vm;

        public AnnotationSearchForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Each call builds a new view model, so any earlier search state is dropped.
        /// </summary>
        public void Initialize()
        {
            vm = new Core.Search.ViewModels.SearchViewModel();
            ((SearchView)this.viewHost.Child).DataContext = vm;
        }

        public void OnApplicationOptionChange()
        {
            this.UpdateFont();
        }

        public void ClearState()
        {
            vm.ClearState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Base OnLoad runs first, so Load event handlers fire before the form is adapted for
            // docking.
            DockableWindowChildAdapter.AdaptToDockableWindow(this);
        }
    }
}
