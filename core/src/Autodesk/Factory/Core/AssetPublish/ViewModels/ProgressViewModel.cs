// The product's own publish progress view model (missing from the sources), written from its caller
// (the publish command): the step message, the step progress, the objects done of a total, cancel.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class ProgressViewModel : INotifyPropertyChanged
    {
        private string m_stepMessage;
        private double m_progress;
        private int m_numObjectsComplete;
        private bool m_cancellable = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public CancellationTokenSource CancelTokenSource { get; set; }

        /// <summary>Format of the objects line: {0} done, {1} in all.</summary>
        public string ObjectsCompleteMessageTemplate { get; set; }

        public int TotalObjects { get; set; }

        public string StepMessage
        {
            get => m_stepMessage;
            set { m_stepMessage = value; OnPropertyChanged(nameof(StepMessage)); }
        }

        /// <summary>Overall progress, 0 to 1.</summary>
        public double Progress
        {
            get => m_progress;
            private set { m_progress = value; OnPropertyChanged(nameof(Progress)); }
        }

        public int NumObjectsComplete
        {
            get => m_numObjectsComplete;
            set { m_numObjectsComplete = value; OnPropertyChanged(nameof(NumObjectsComplete)); OnPropertyChanged(nameof(ObjectsCompleteMessage)); }
        }

        public string ObjectsCompleteMessage =>
            TotalObjects > 0 && ObjectsCompleteMessageTemplate != null
                ? string.Format(CultureInfo.CurrentCulture, ObjectsCompleteMessageTemplate, NumObjectsComplete, TotalObjects)
                : string.Empty;

        public bool Cancellable
        {
            get => m_cancellable;
            set { m_cancellable = value; OnPropertyChanged(nameof(Cancellable)); }
        }

        public void StepProgressForward(double increaseRatio)
        {
            Progress = Math.Min(1.0, Progress + increaseRatio);
        }

        /// <summary>The cancel button: asks the running publish to stop.</summary>
        public void Cancel()
        {
            if (Cancellable)
                CancelTokenSource?.Cancel();
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
