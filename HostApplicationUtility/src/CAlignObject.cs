// 009's own missing code: what an align or distribute action works on: the selected objects'
// extents in the layout plane and their X directions.
using System.Collections.Generic;
using FactoryCommon;

internal class CAlignObject
{
    internal class Item
    {
        public double MinX;
        public double MinY;
        public double MaxX;
        public double MaxY;
        public Vector XDirection = new Vector(1, 0, 0);
    }

    public List<Item> Items { get; } = new List<Item>();
}
