// 009's own missing code: the align and distribute arithmetic of the align actions.
// Distribute: the objects are ordered by their reference line (left, centre, right, top...); the
// first stays, each next one is moved so its reference line lies distances[i] after the previous one
// (one distance applies to every gap). Orientation: each object's X direction is set from the vector.
// Each function returns the number of objects it moved or turned.
using System;
using System.Collections.Generic;
using System.Linq;
using FactoryCommon;

internal static class AlignTools
{
    public static int AlignOrientationX(CAlignObject alignObject, Vector[] vectors)
    {
        return Orient(alignObject, vectors, v => v);
    }

    /// <summary>The Y direction follows the vector, so X is the vector turned a quarter clockwise.</summary>
    public static int AlignOrientationY(CAlignObject alignObject, Vector[] vectors)
    {
        return Orient(alignObject, vectors, v => new Vector(v.Y, -v.X, 0));
    }

    public static int DistributeHoriLeft(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => i.MinX, true);
    }

    public static int DistributeHoriCenter(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => (i.MinX + i.MaxX) / 2, true);
    }

    public static int DistributeHoriRight(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => i.MaxX, true);
    }

    public static int DistributeVertTop(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => i.MaxY, false);
    }

    public static int DistributeVertCenter(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => (i.MinY + i.MaxY) / 2, false);
    }

    public static int DistributeVertBottom(CAlignObject alignObject, double[] distances)
    {
        return Distribute(alignObject, distances, i => i.MinY, false);
    }

    private static int Orient(CAlignObject alignObject, Vector[] vectors, Func<Vector, Vector> toX)
    {
        if (alignObject == null || vectors == null || vectors.Length == 0)
            return 0;
        Vector v = vectors[0];
        double length = Math.Sqrt(v.X * v.X + v.Y * v.Y);
        if (length == 0)
            return 0;
        Vector x = toX(new Vector(v.X / length, v.Y / length, 0));
        int turned = 0;
        foreach (CAlignObject.Item item in alignObject.Items)
        {
            if (item.XDirection.X == x.X && item.XDirection.Y == x.Y)
                continue;
            item.XDirection = x;
            turned++;
        }
        return turned;
    }

    private static int Distribute(CAlignObject alignObject, double[] distances, Func<CAlignObject.Item, double> reference, bool horizontal)
    {
        if (alignObject == null || distances == null || distances.Length == 0 || alignObject.Items.Count < 2)
            return 0;
        List<CAlignObject.Item> ordered = alignObject.Items.OrderBy(reference).ToList();
        int moved = 0;
        double line = reference(ordered[0]);
        for (int i = 1; i < ordered.Count; i++)
        {
            line += distances[Math.Min(i - 1, distances.Length - 1)];
            double shift = line - reference(ordered[i]);
            if (shift == 0)
                continue;
            if (horizontal)
            {
                ordered[i].MinX += shift;
                ordered[i].MaxX += shift;
            }
            else
            {
                ordered[i].MinY += shift;
                ordered[i].MaxY += shift;
            }
            moved++;
        }
        return moved;
    }
}
