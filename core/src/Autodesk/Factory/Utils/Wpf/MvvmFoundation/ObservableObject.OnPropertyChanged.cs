namespace Autodesk.Factory.Utils.Wpf.MvvmFoundation
{
    public partial class ObservableObject
    {
        /// <summary>The name part 010's view models raise PropertyChanged by.</summary>
        protected void OnPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
