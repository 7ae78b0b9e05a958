using Inventor;

namespace InventorFactoryUtility
{
    public partial class InstanceUtility
    {
        /// <summary>The new occurrence takes the old one's place in the assembly (its name and placement);
        /// the old occurrence is deleted.</summary>
        public static void ReplaceAssetComponentOccurrence(Document document, ComponentOccurrence oldOccurrence, ComponentOccurrence newOccurrence)
        {
            if (oldOccurrence == null || newOccurrence == null || oldOccurrence == newOccurrence)
                return;
            newOccurrence.Transformation = oldOccurrence.Transformation;
            string name = oldOccurrence.Name;
            oldOccurrence.Delete();
            newOccurrence.Name = name;
        }
    }
}
