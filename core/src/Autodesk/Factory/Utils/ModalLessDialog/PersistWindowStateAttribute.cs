// The product's own marker (missing from the sources): a dialog whose size and position are kept
// between sessions. Nothing here reads it.
using System;

namespace Autodesk.Factory.Utils.ModalLessDialog
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PersistWindowStateAttribute : Attribute
    {
    }
}
