// Stand-in for the Inventor API: a document's sketches; a new one is named Sketch1, Sketch2, ...
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class PlanarSketchesObject : PlanarSketches
    {
        internal readonly List<PlanarSketchObject> Items = new List<PlanarSketchObject>();
        internal ParametersObject Parameters;

        public int Count => Items.Count;

        public PlanarSketch this[object Index]
        {
            get
            {
                if (Index is int i)
                    return Items[i - 1];
                var found = Items.Find(s => s.Name == (string)Index);
                if (found == null)
                    throw new ArgumentException("No sketch named " + Index + ".");
                return found;
            }
        }

        /// <summary>The plane is not kept by the stand-in.</summary>
        public PlanarSketch Add(object PlanarEntity, bool UseFaceEdges = false)
        {
            var sketch = new PlanarSketchObject { Name = "Sketch" + (Items.Count + 1), Parameters = Parameters };
            Items.Add(sketch);
            return sketch;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
