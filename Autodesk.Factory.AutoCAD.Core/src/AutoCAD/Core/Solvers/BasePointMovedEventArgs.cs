using System;

namespace Autodesk.Factory.AutoCAD.Core.Solvers
{
    /**
<summary>Event arguments for the IBasePointMovable.BasePointMoved event.</summary>
*/
    public class BasePointMovedEventArgs : EventArgs
    {
        /**
<summary>Handle of the event source</summary>
*/
        public long Handle { get; set; }
    }
}
