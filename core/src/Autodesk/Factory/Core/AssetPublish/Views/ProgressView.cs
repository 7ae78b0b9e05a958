// The product's own publish progress view (missing from the sources), in its plainest working form:
// the step message, a progress bar, the objects line and a cancel button over a ProgressViewModel.
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Autodesk.Factory.Core.AssetPublish.ViewModels;

namespace Autodesk.Factory.Core.AssetPublish.Views
{
    public class ProgressView : UserControl
    {
        private readonly TextBlock m_step = new TextBlock();
        private readonly ProgressBar m_bar = new ProgressBar { Minimum = 0, Maximum = 1, Height = 18, Margin = new Thickness(0, 6, 0, 6) };
        private readonly TextBlock m_objects = new TextBlock();
        private readonly Button m_cancel = new Button { Content = "Cancel", HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 75 };

        public ProgressView()
        {
            var panel = new StackPanel { Margin = new Thickness(10) };
            m_cancel.Click += (s, e) => (DataContext as ProgressViewModel)?.Cancel();
            panel.Children.Add(m_step);
            panel.Children.Add(m_bar);
            panel.Children.Add(m_objects);
            panel.Children.Add(m_cancel);
            Content = panel;
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is ProgressViewModel oldModel) oldModel.PropertyChanged -= OnModelChanged;
                if (e.NewValue is ProgressViewModel newModel) newModel.PropertyChanged += OnModelChanged;
                OnModelChanged(null, null);
            };
            DataContext = new ProgressViewModel();
        }

        /// <summary>Shows the model's values (the view holds no bindings).</summary>
        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(DataContext is ProgressViewModel model)) return;
            m_step.Text = model.StepMessage;
            m_bar.Value = model.Progress;
            m_objects.Text = model.ObjectsCompleteMessage;
            m_cancel.IsEnabled = model.Cancellable;
        }
    }
}
