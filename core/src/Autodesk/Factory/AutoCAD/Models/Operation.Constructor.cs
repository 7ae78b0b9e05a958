namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class Operation
    {
        /// <summary>The operation's link to the next one knows the operation it leaves from.</summary>
        public Operation()
        {
            NextOperation.Owner = this;
        }
    }
}
