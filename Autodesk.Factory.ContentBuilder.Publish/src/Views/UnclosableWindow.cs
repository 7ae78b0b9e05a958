/*
 * A WPF window base that refuses close requests while IsClosable is false and minimizes itself
 * instead; closing proceeds normally only when IsClosable is true.
 */
using System.Windows;
using System.ComponentModel;

namespace Autodesk.Factory.ContentBuilder.Publish.Views
{
    //background taken from: http://social.msdn.microsoft.com/Forums/vstudio/en-US/e38deaae-6b9d-45c5-ba05-e640ab1eac37/making-an-inventor-task-pane-window-wpf-based-unmovable?forum=csharpgeneral
    public abstract class UnclosableWindow : Window
    {
        /// <summary>
        /// Registered without metadata, so its default is false and a new window stays unclosable
        /// until the flag is set.
        /// </summary>
        public static readonly DependencyProperty IsClosableProperty = DependencyProperty.Register("IsClosable", typeof(bool), typeof(UnclosableWindow));



        public bool IsClosable
        {
            get { return (bool)GetValue(IsClosableProperty); }
            set { SetValue(IsClosableProperty, value); }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!IsClosable)
            {
                e.Cancel = true;
                WindowState = WindowState.Minimized;
                return;
            }

            base.OnClosing(e);
        }
    }
}
