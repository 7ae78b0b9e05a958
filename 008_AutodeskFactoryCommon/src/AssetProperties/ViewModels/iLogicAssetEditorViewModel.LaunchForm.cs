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

            var FormEvents = new FormLauncher(AssetDocument, Properties.Resources.FactoryPropertiesiLogicForm);
            FormEvents.ValuesChange += FormEvents_ValuesChange;
            FormEvents.FormClosing += FormEvents_FormClosing;
            FormIsRunning = true;
            FormEvents.Show();
        }
    }
}
