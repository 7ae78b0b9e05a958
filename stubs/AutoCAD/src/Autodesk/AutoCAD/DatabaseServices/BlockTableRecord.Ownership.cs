// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class BlockTableRecord
    {
        /// <summary>A record that comes from an xref ("xref|name").</summary>
        public bool IsDependent => Name != null && Name.Contains("|");

        /// <summary>Moves the entities from the blocks that own them into this block.</summary>
        public void AssumeOwnershipOf(ObjectIdCollection entitiesToMove)
        {
            UpgradeOpen();
            foreach (ObjectId id in entitiesToMove)
            {
                var entity = (Entity)id.GetObject(OpenMode.ForWrite);
                if (entity.OwnerId == ObjectId) continue;
                if (!entity.OwnerId.IsNull && entity.OwnerId.GetObject(OpenMode.ForWrite) is BlockTableRecord owner)
                    owner.m_entities.Remove(id);
                entity.OwnerId = ObjectId;
                m_entities.Add(id);
            }
        }
    }
}
