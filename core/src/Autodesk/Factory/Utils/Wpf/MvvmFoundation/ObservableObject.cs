// The product's own MVVM base (missing from the sources): raises PropertyChanged.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Autodesk.Factory.Utils.Wpf.MvvmFoundation
{
    public partial class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
