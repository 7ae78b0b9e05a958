using System;

namespace Autodesk.Factory.Common.UI
{
    /// <summary>
    /// Marks a dialog whose window state (or, with LocationOnly, only its position) is kept between
    /// sessions. (Missing from the sources; nothing here reads it.)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PersistWindowStateAttribute : Attribute
    {
        public bool LocationOnly { get; set; }
    }
}
