using global::iLogic.UiBuilderConnect;

namespace Autodesk.Factory.Common.AssetProperties.ViewModels
{
    public partial class iLogicAssetEditorViewModel
    {
        /// <summary>
        /// Opens the asset document's factory properties iLogic form; its value changes are pushed to
        /// the selected assets (FormEvents_ValuesChange) and the edited files are saved when it closes.
        /// </summary>
        private void LaunchForm()
        {
            if (FormIsRunning)
                return;

            var formLauncher = new FormLauncher(AssetDocument, Properties.Resources.FactoryPropertiesiLogicForm);
            formLauncher.ValuesChange += FormEvents_ValuesChange;
            formLauncher.FormClosing += FormEvents_FormClosing;
            FormIsRunning = true;
            formLauncher.Show();
        }
    }
}
