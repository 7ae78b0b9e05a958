using System;

namespace Autodesk.Factory.Common.Exception
{
    /// <summary>
    /// Thrown by AttributeUtils when an object holds no readable factory data (caught by ClientFeatureObjectFactory).
    /// </summary>
    [Serializable]
    public class FactoryDataObjectException : System.Exception
    {
        public FactoryDataObjectException()
        {
        }
    }
}
