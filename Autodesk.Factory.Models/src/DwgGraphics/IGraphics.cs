/*
 * Target for drawing primitives: each method receives a single line, polyline, rectangle, circle,
 * arc, ellipse, spline or text item, with its colour and style. Reader keeps one instance for
 * subclasses to use. Circles and arcs come in two overloads: one takes a centre, normal and
 * radius, the other takes three points.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Factory.Models.DwgGraphics
{
    public interface IGraphics
    {
        /// <summary>
        /// Only the line, polyline and rectangle methods take the bInHatch flag; the curve methods
        /// do not.
        /// </summary>
        void AddLine(Point3d pt1, Point3d pt2,
                         ColorRGBA clr, Linetype lineType, double lineWeight, bool bInHatch);

        void AddPolyline(IEnumerable<Point3d> points,
                         ColorRGBA clr, Linetype lineType, double lineWeight, bool bInHatch);

        void AddRectangle(IEnumerable<Point3d> points,
                         ColorRGBA clr, Linetype lineType, double lineWeight, bool bInHatch);

        void AddCircle(Point3d center, Vector3d normal, double radius,
                         ColorRGBA clr, Linetype lineType, double lineWeight);

        /// <summary>
        /// The overload that takes three points defines the circle passing through all three.
        /// </summary>
        void AddCircle(Point3d pt1, Point3d pt2, Point3d pt3,
                         ColorRGBA clr, Linetype lineType, double lineWeight);

        /// <summary>
        /// The arc is given by its centre, radius, start direction vector and sweep angle around
        /// the normal.
        /// </summary>
        void AddArc(Point3d center, Vector3d normal, double radius,
                        Vector3d startVec, double sweepAngle,
                        ColorRGBA clr, Linetype lineType, double lineWeight);

        void AddArc(Point3d pt1, Point3d pt2, Point3d pt3,
                         ColorRGBA clr, Linetype lineType, double lineWeight);

        void AddEllipse(Point3d center, Vector3d normal, Vector3d majorAxis,
                        double majorRadius, double minorRadius,
                        ColorRGBA clr, Linetype lineType, double lineWeight);

        /// <summary>
        /// This elliptical-arc form takes start and end points plus a sweep angle, and, unlike the
        /// first overload, no normal vector.
        /// </summary>
        void AddEllipse(Point3d center,  Vector3d majorAxis, Vector3d minorAxis,
                        double majorRadius, double minorRadius, Point3d startPoint, Point3d endPoint,
                         double sweepAngle,
                        ColorRGBA clr, Linetype lineType, double lineWeight);

        /// <summary>
        /// Only the spline method receives its own transform matrix and a conversion factor
        /// alongside the geometry.
        /// </summary>
        void AddSpline(int degree, Point3dCollection controlPoints, DoubleCollection knots,
                        DoubleCollection weights, bool bIsPeriodic,
                        ColorRGBA clr, Matrix3d trans, double conversion ,
                        Linetype lineType, double lineWeight);

        /// <summary>
        /// Text is placed by a transform matrix rather than an insertion point.
        /// </summary>
        void AddText(string text, Matrix3d textTrans, ColorRGBA clr, TextStyle textStyle, double dTextSize);
    }
}
