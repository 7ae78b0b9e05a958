// Stand-in for the Inventor API: a sketch's lines by two points, its horizontal and vertical two-point dimensions, and both
// kept in the stand-in's file form. A dimension makes a model parameter (d0, d1, ...); the sketch's current lines take the
// parameters' values: the second point's side is stretched (every line end at its X, or Y, moves) to the value's distance.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class PlanarSketchObject
    {
        /// <summary>The parameters of the sketch's definition (its dimensions' parameters are added there).</summary>
        internal ParametersObject Parameters;
        internal readonly List<TwoPointDistanceDimConstraintObject> Dimensions = new List<TwoPointDistanceDimConstraintObject>();

        public DimensionConstraints DimensionConstraints => new DimensionConstraintsObject(this);

        /// <summary>The sketch's lines with its dimensions' parameter values applied.</summary>
        internal List<SketchSegment> CurrentSegments()
        {
            List<double[]> lines = Segments.ConvertAll(s => new[] { s.X1, s.Y1, s.X2, s.Y2 });
            foreach (TwoPointDistanceDimConstraintObject d in Dimensions)
            {
                int axis = d.Orientation == DimensionOrientationEnum.kHorizontalDim ? 0 : 1;
                double from = lines[Segments.IndexOf(d.One.Segment)][d.One.End * 2 + axis];
                double to = lines[Segments.IndexOf(d.Two.Segment)][d.Two.End * 2 + axis];
                double current = to - from;
                // The second point's side moves by delta in place of Inventor's constraint solver,
                // and its direction is kept. From 2 to 5 (current 3) with a 4 cm parameter gives
                // delta 1, so ends at 5 go to 6. From 5 to 2 (current -3) gives -4 - (-3) = -1, so
                // ends at 2 go to 1.
                double delta = Centimetres(d.ParameterHeld) * (current < 0 ? -1 : 1) - current;
                foreach (double[] l in lines)
                    for (int end = 0; end < 2; end++)
                        if (Math.Abs(l[end * 2 + axis] - to) <= 1e-9)
                            l[end * 2 + axis] += delta;
            }
            return lines.ConvertAll(l => new SketchSegment(l[0], l[1], l[2], l[3]));
        }

        /// <summary>A length parameter's value in cm: a number (database units) or the text "number [unit]" (the parameter's units when none).</summary>
        internal static double Centimetres(ParameterObject parameter)
        {
            if (!(parameter.Value is string text))
                return Convert.ToDouble(parameter.Value, CultureInfo.InvariantCulture);
            Match m = Regex.Match(text.Trim(), @"^([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*([a-zA-Z]*)$");
            if (!m.Success)
                throw new ArgumentException("The Inventor stand-in evaluates only a number with a length unit: " + text);
            string unit = m.Groups[2].Value.Length == 0 ? parameter.Units : m.Groups[2].Value;
            double factor;
            switch (unit)
            {
                case "mm": factor = 0.1; break;
                case "cm": factor = 1; break;
                case "m": factor = 100; break;
                case "in": factor = 2.54; break;
                case "ft": factor = 30.48; break;
                default: throw new ArgumentException("The Inventor stand-in knows no length unit " + unit + ".");
            }
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * factor;
        }

        internal XElement ToXml() => new XElement("Sketch", new XAttribute("Name", Name),
            Segments.ConvertAll(s => new XElement("Line", new XAttribute("X1", s.X1), new XAttribute("Y1", s.Y1), new XAttribute("X2", s.X2), new XAttribute("Y2", s.Y2))),
            Dimensions.ConvertAll(d => new XElement("Dimension", new XAttribute("Orientation", d.Orientation), new XAttribute("Parameter", d.ParameterHeld.Name),
                new XAttribute("One", Segments.IndexOf(d.One.Segment) + ":" + d.One.End), new XAttribute("Two", Segments.IndexOf(d.Two.Segment) + ":" + d.Two.End))));

        internal static PlanarSketchObject FromXml(XElement e, ParametersObject parameters)
        {
            var sketch = new PlanarSketchObject { Name = (string)e.Attribute("Name"), Parameters = parameters };
            foreach (XElement l in e.Elements("Line"))
                sketch.Segments.Add(new SketchSegment((double)l.Attribute("X1"), (double)l.Attribute("Y1"), (double)l.Attribute("X2"), (double)l.Attribute("Y2")));
            SketchPointObject At(string at)
            {
                string[] p = at.Split(':');
                return new SketchPointObject(sketch.Segments[int.Parse(p[0], CultureInfo.InvariantCulture)], int.Parse(p[1], CultureInfo.InvariantCulture));
            }
            foreach (XElement d in e.Elements("Dimension"))
                sketch.Dimensions.Add(new TwoPointDistanceDimConstraintObject(At((string)d.Attribute("One")), At((string)d.Attribute("Two")),
                    (DimensionOrientationEnum)Enum.Parse(typeof(DimensionOrientationEnum), (string)d.Attribute("Orientation")), parameters.Items.Find((string)d.Attribute("Parameter"))));
            return sketch;
        }
    }

    /// <summary>A line of a sketch; its points are the ends of the sketch's segment.</summary>
    internal class SketchLineObject : SketchLine
    {
        private readonly PlanarSketchObject m_sketch;
        internal SketchLineObject(PlanarSketchObject sketch, SketchSegment segment)
        {
            m_sketch = sketch;
            StartSketchPoint = new SketchPointObject(segment, 0);
            EndSketchPoint = new SketchPointObject(segment, 1);
        }
        public SketchPoint StartSketchPoint { get; }
        public SketchPoint EndSketchPoint { get; }
        public ObjectTypeEnum Type => ObjectTypeEnum.kSketchLineObject;
        public bool HasReferenceComponent => false;
        public PlanarSketch Parent => m_sketch;
        public System.Collections.IEnumerable Constraints => m_sketch.Dimensions.FindAll(d => d.One.Segment == ((SketchPointObject)StartSketchPoint).Segment || d.Two.Segment == ((SketchPointObject)StartSketchPoint).Segment);
        /// <summary>
        /// Only the segment is removed, and dimensions on it stay in the sketch's Dimensions.
        /// Inventor deletes a line's constraints with the line.
        /// </summary>
        public void Delete() => m_sketch.Segments.Remove(((SketchPointObject)StartSketchPoint).Segment);
    }

    /// <summary>An end (0 start, 1 end) of a sketch segment.</summary>
    internal class SketchPointObject : SketchPoint
    {
        internal SketchPointObject(SketchSegment segment, int end) { Segment = segment; End = end; }
        internal SketchSegment Segment { get; }
        internal int End { get; }
        public Point Geometry3d => End == 0 ? new PointObject { X = Segment.X1, Y = Segment.Y1 } : new PointObject { X = Segment.X2, Y = Segment.Y2 };
    }

    internal class DimensionConstraintsObject : DimensionConstraints
    {
        private readonly PlanarSketchObject m_sketch;
        internal DimensionConstraintsObject(PlanarSketchObject sketch) { m_sketch = sketch; }

        /// <summary>The distance between the points along X (horizontal) or Y (vertical) becomes a new model parameter.</summary>
        public TwoPointDistanceDimConstraint AddTwoPointDistance(SketchPoint PointOne, SketchPoint PointTwo, DimensionOrientationEnum Orientation, Point2d TextPoint, bool Driven = false)
        {
            // Driven and TextPoint are ignored here, so every dimension drives the sketch and
            // makes a model parameter. In Inventor a driven dimension only reports the distance,
            // through a reference parameter.
            if (Orientation != DimensionOrientationEnum.kHorizontalDim && Orientation != DimensionOrientationEnum.kVerticalDim)
                throw new NotSupportedException("The Inventor stand-in dimensions horizontally or vertically only.");
            Point a = PointOne.Geometry3d, b = PointTwo.Geometry3d;
            double distance = Math.Abs(Orientation == DimensionOrientationEnum.kHorizontalDim ? b.X - a.X : b.Y - a.Y);
            int n = 0;
            while (m_sketch.Parameters.Items.Find("d" + n) != null)
                n++;
            var dimension = new TwoPointDistanceDimConstraintObject((SketchPointObject)PointOne, (SketchPointObject)PointTwo, Orientation,
                m_sketch.Parameters.AddParameter("d" + n, distance, "cm", false));
            m_sketch.Dimensions.Add(dimension);
            return dimension;
        }
    }

    internal class TwoPointDistanceDimConstraintObject : TwoPointDistanceDimConstraint
    {
        internal TwoPointDistanceDimConstraintObject(SketchPointObject one, SketchPointObject two, DimensionOrientationEnum orientation, ParameterObject parameter)
        {
            One = one; Two = two; Orientation = orientation; ParameterHeld = parameter;
        }
        internal SketchPointObject One { get; }
        internal SketchPointObject Two { get; }
        internal DimensionOrientationEnum Orientation { get; }
        internal ParameterObject ParameterHeld { get; }
        public ModelParameter Parameter => ParameterHeld;
    }
}
