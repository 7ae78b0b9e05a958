/*
 * Event data carrying one integer high watermark, which only this assembly can create.
 */
namespace Autodesk.Factory.AutoCAD.Core.DwgResources {

    using System;

    public class ServiceWatermarkEventArgs : EventArgs {
        internal ServiceWatermarkEventArgs(int highWatermark) {
            this.HighWatermark = highWatermark;
        }

        public int HighWatermark { get; private set; }
    }
}
