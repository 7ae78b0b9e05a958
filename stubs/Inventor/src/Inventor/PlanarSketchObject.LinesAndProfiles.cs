// Stand-in for the Inventor API: a sketch's geometry, held as straight segments in sketch coordinates (cm). The stand-in's
// sketches lie on the XY plane: projecting a 3D line drops its Z.
using System;
using System.Collections.Generic;
namespace Inventor
{
    internal partial class PlanarSketchObject
    {
        internal readonly List<SketchSegment> Segments = new List<SketchSegment>();
        internal bool InEdit { get; private set; }

        public SketchLines SketchLines => new SketchLinesObject(this);
        public Profiles Profiles => new ProfilesObject(this);
        public void Edit() => InEdit = true;
        public void ExitEdit() => InEdit = false;

        /// <summary>Projects a 3D sketch line onto the sketch; other entities cannot be projected.</summary>
        public object AddByProjectingEntity(object Entity)
        {
            if (!(Entity is SketchLine3DObject line))
                throw new ArgumentException("The Inventor stand-in projects only 3D sketch lines.");
            var segment = new SketchSegment(line.X1, line.Y1, line.X2, line.Y2);
            Segments.Add(segment);
            return segment;
        }
    }
}
