using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Factory.Design.ViewModels;

namespace Autodesk.Factory.Design.Views
{
  /// <summary>
  /// The modeless Convert dialog over a ConvertFactoryViewModel.
  /// </summary>
  public partial class ConvertFactoryDialog : Window
  {
    private ConvertFactoryViewModel m_viewModel;

    public ConvertFactoryDialog()
    {
      InitializeComponent();
    }

    public ConvertFactoryViewModel ViewModel
    {
      get { return m_viewModel; }
      set
      {
        m_viewModel = value;
        DataContext = value;
        SimplifyOptionColumn.ItemsSource = value.SimplifyOptions;
        Title = Properties.Resources.ConvertFactory_Title;
      }
    }

    /// <summary>
    /// Set once closing has begun; Close must not be called again then.
    /// </summary>
    public bool IsClosing { get; private set; }

    /// <summary>
    /// Runs before the Convert command: confirms the rows with the user and sets IsValidated,
    /// which the command requires.
    /// </summary>
    private void OnConvertClick(object sender, RoutedEventArgs e)
    {
      ViewModel.ApplyChanges();
      ViewModel.IsValidated = false;

      var readOnly = ViewModel.GetDirtyAndReadOnlyDocuments();
      if (readOnly.Count > 0)
      {
        MessageBox.Show(this, "These files have unsaved changes and are read-only:\n" + string.Join("\n", readOnly),
          Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        return;
      }

      string question = string.Empty;
      var duplicates = ViewModel.GetDuplicateAssets();
      if (duplicates.Count > 0)
        question += "Assets with these names already exist:\n" + string.Join("\n", duplicates) + "\n\n";
      var republished = ViewModel.GetRepublishedNodes();
      if (republished.Count > 0)
        question += "These assets will be published again:\n" + string.Join("\n", republished.Select(p => p.AssetName)) + "\n\n";
      var toSave = ViewModel.GetNeedtoSaveDocuments();
      if (toSave.Count > 0)
        question += "These files have unsaved changes:\n" + string.Join("\n", toSave) + "\n\n";

      ViewModel.IsValidated = question.Length == 0 ||
        MessageBox.Show(this, question + "Continue?", Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
    }

    /// <summary>
    /// Cancels a running conversion; otherwise closes the dialog.
    /// </summary>
    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
      if (ViewModel.ShowProgressBar)
        ViewModel.IsCanceled = true;
      else
        Close();
    }

    private void OnRowSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var node = Rows.SelectedItem as ComponentNodeViewModel;
      if (node != null)
        ViewModel.RebuildHighlightSet(node);
      else
        ViewModel.ClearHighlightSet();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
      IsClosing = !e.Cancel;
    }

    /// <summary>
    /// The work planes are shown as before, and the caller is told the dialog has ended.
    /// </summary>
    protected override void OnClosed(System.EventArgs e)
    {
      base.OnClosed(e);
      ViewModel.RestoreWorkPlaneVisiblitity();
      if (ViewModel.DoStopCommand != null)
        ViewModel.DoStopCommand();
    }
  }
}
