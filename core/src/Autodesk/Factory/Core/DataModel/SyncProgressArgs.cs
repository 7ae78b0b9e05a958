using System;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>Progress of a sync: the part done (0 to 1) and a message.</summary>
    public class SyncProgressArgs : EventArgs
    {
        public SyncProgressArgs(double ratio, string message)
        {
            Ratio = ratio;
            Message = message;
        }

        public double Ratio { get; private set; }

        public string Message { get; private set; }
    }
}
