// The product's own key parameter palette view model (missing from the sources): the document's
// parameters, grouped; the row being edited; what the form does after an edit and on refresh, run in
// that order by UpdateKeyParameter.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class KeyParameterPaletteViewModel : ObservableObject
    {
        public KeyParameterPaletteViewModel(bool displayInCADSupported) { DisplayInCADSupported = displayInCADSupported; }

        public bool DisplayInCADSupported { get; }
        public bool ShowOnlyKeyParameters { get; set; }
        public List<KeyParameter> KeyParameters { get; } = new List<KeyParameter>();
        public List<string> Groups { get; } = new List<string>();
        public KeyParameter ActiveKeyParameter { get; set; }
        public Action PostKeyParameterUpdateAction { get; set; }
        public Action RefreshPropertiesAction { get; set; }

        /// <summary>Lists the distinct group names of the parameters, in order.</summary>
        public void PopulateGroups()
        {
            Groups.Clear();
            Groups.AddRange(KeyParameters.Select(p => p.ParameterGroup?.GroupName).Where(g => g != null).Distinct().OrderBy(g => g, StringComparer.CurrentCultureIgnoreCase));
            RaisePropertyChanged(nameof(Groups));
        }

        /// <summary>After an edit of a row: makes it the active one, posts it, then refreshes the rows, so the instance is updated.</summary>
        public void UpdateKeyParameter(KeyParameter keyParameter)
        {
            ActiveKeyParameter = keyParameter;
            PostKeyParameterUpdateAction?.Invoke();
            RefreshPropertiesAction?.Invoke();
        }
    }
}
