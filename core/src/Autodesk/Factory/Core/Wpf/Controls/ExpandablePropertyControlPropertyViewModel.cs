using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.Wpf.Controls
{
    /// <summary>One property row of the expandable property control.</summary>
    public class ExpandablePropertyControlPropertyViewModel
    {
        public ExpandablePropertyControlPropertyViewModel(string invariantName, string displayName, string groupInvariantName,
            string categoryName, string value, PropertyDataType dataType, bool isEditable)
        {
            InvariantName = invariantName;
            DisplayName = displayName;
            GroupInvariantName = groupInvariantName;
            CategoryName = categoryName;
            Value = value;
            DataType = dataType;
            IsEditable = isEditable;
        }

        public string InvariantName { get; }

        public string DisplayName { get; }

        public string GroupInvariantName { get; }

        public string CategoryName { get; }

        public string Value { get; }

        public PropertyDataType DataType { get; }

        public bool IsEditable { get; }

        /// <summary>Whether the row offers to display the property in the CAD drawing.</summary>
        public bool DisplayInCADSupported { get; set; } = true;

        /// <summary>The category that holds this row (set by InitCategoryParentViewModel).</summary>
        public ExpandablePropertyControlCategoryViewModel Category { get; internal set; }

        /// <summary>The properties this row stands for (set by InitPropertyViewModels).</summary>
        public IList<Property> ContextProperties { get; internal set; } = new List<Property>();
    }
}
