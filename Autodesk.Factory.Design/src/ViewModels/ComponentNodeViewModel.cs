using System;
using System.Collections.Generic;
using System.IO;

using Inventor;

using Autodesk.Factory.Utils.Wpf.MvvmFoundation;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.Design.ViewModels
{
  /// <summary>
  /// One row of the Convert dialog: one source file (part or assembly) and every top-level
  /// occurrence of it, published as one asset.
  /// </summary>
  public sealed class ComponentNodeViewModel : ObservableObject
  {
    public enum ConvertStatusEnum { eNotConverted, eSuccess, eFailed };

    private readonly ConvertFactoryViewModel m_parent;
    private bool m_bConvert;
    private string m_assetName;
    private ConvertStatusEnum m_status = ConvertStatusEnum.eNotConverted;
    private string m_selectedSimplifyOption;

    public ComponentNodeViewModel(ConvertFactoryViewModel parent, PublishContext context, string sourceComponentFileFullPath)
    {
      m_parent = parent;
      PublishContext = context;
      SourceComponentFileFullPath = sourceComponentFileFullPath;
      Occurrences = new List<ComponentOccurrence>();
      // The asset is named after its source file until the user types another name.
      m_assetName = Path.GetFileNameWithoutExtension(sourceComponentFileFullPath);
      m_selectedSimplifyOption = parent.SimplifyOptions.Count > 0 ? parent.SimplifyOptions[0] : null;
      // Each row starts from the dialog's default asset properties.
      AssetPropertiesDataModel = new AssetPropertiesDataModel();
      if (parent.DefaultAssetPropertiesDataModel != null)
        parent.DefaultAssetPropertiesDataModel.CopyToExceptFileSubtypeAndPartNumber(AssetPropertiesDataModel);
    }

    public PublishContext PublishContext { get; private set; }

    public string SourceComponentFileFullPath { get; private set; }

    /// <summary>
    /// Every top-level occurrence of the source file; all are replaced after a successful publish.
    /// </summary>
    public List<ComponentOccurrence> Occurrences { get; private set; }

    public bool Convert
    {
      get { return m_bConvert; }
      set
      {
        if (m_bConvert != value)
        {
          m_bConvert = value;
          OnPropertyChanged("Convert");
        }
      }
    }

    public string AssetName
    {
      get { return m_assetName; }
      set
      {
        if (m_assetName != value)
        {
          m_assetName = value;
          OnPropertyChanged("AssetName");
        }
      }
    }

    public ConvertStatusEnum Status
    {
      get { return m_status; }
      set
      {
        m_status = value;
        OnPropertyChanged("Status");
      }
    }

    /// <summary>
    /// The published family's id, read back from the publish; empty until then.
    /// </summary>
    public Guid FamilyId { get; set; }

    /// <summary>
    /// The family this source was published as before; a republish replaces it.
    /// </summary>
    public Family OriginalFamily { get; set; }

    public bool Simplify { get; set; }

    /// <summary>
    /// The simplify option shown in the row, one of the dialog's SimplifyOptions.
    /// </summary>
    public string SelectedSimplifyOption
    {
      get { return m_selectedSimplifyOption; }
      set
      {
        m_selectedSimplifyOption = value;
        OnPropertyChanged("SelectedSimplifyOption");
      }
    }

    /// <summary>
    /// The option file of the selected simplify option; empty for the first entry ("None").
    /// </summary>
    public string SelectedSimplifyOptionFilePath
    {
      get
      {
        int index = m_parent.SimplifyOptions.IndexOf(m_selectedSimplifyOption);
        return index > 0 ? m_parent.SimplifyOptionsPaths[index] : string.Empty;
      }
    }

    public bool HasCustomPublishLocation { get; set; }

    public bool Shared { get; set; }

    public AssetDataSource TargetDataSource { get; set; }

    public string TargetCategoryPath { get; set; }

    public bool HasCustomAssetProperties { get; set; }

    public AssetPropertiesDataModel AssetPropertiesDataModel { get; private set; }

    /// <summary>
    /// The source document has unsaved changes.
    /// </summary>
    public bool NeedToSaveSource
    {
      get
      {
        Document doc = SourceDocument;
        return doc != null && doc.Dirty;
      }
    }

    /// <summary>
    /// The source document has unsaved changes that cannot be saved to its read-only file.
    /// </summary>
    public bool SourceIsDirtyAndReadOnly
    {
      get
      {
        return NeedToSaveSource && System.IO.File.Exists(SourceComponentFileFullPath) &&
          new FileInfo(SourceComponentFileFullPath).IsReadOnly;
      }
    }

    private Document SourceDocument
    {
      get { return Occurrences.Count > 0 ? Occurrences[0].Definition.Document as Document : null; }
    }

    /// <summary>
    /// A valid name is not blank and can be used as a file name.
    /// </summary>
    public bool IsAssetNameValid()
    {
      return !string.IsNullOrWhiteSpace(m_assetName) && m_assetName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }

    /// <summary>
    /// Takes the edited row as final before publishing.
    /// </summary>
    internal void ApplyChanges()
    {
      if (m_assetName != null)
        AssetName = m_assetName.Trim();
    }
  }
}
