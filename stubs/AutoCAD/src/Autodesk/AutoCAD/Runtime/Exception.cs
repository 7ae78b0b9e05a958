// Stand-in for the AutoCAD runtime API (Autodesk.AutoCAD.Runtime).
using System;
namespace Autodesk.AutoCAD.Runtime
{
    [Serializable]
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) { ErrorStatus = errorStatus; }
        public Exception(ErrorStatus errorStatus, string message) : base(message) { ErrorStatus = errorStatus; }
        public ErrorStatus ErrorStatus { get; }
    }
}
