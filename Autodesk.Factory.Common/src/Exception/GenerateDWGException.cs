using System;

namespace Autodesk.Factory.Common.Exception
{
    /// <summary>
    /// Raised when a 2D DWG cannot be generated; 009 catches it by type.
    /// </summary>
    [Serializable]
    public class GenerateDWGException : System.Exception
    {
        public GenerateDWGException()
        {
        }

        public GenerateDWGException(string message) : base(message)
        {
        }
    }
}
