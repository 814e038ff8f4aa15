using Autodesk.Revit.DB;
using System.Collections.Generic;

/// <summary>
/// Points closer than 1e-6 feet compare equal; the hash is built from coordinates rounded to three
/// decimals.
/// </summary>
public class XYZComparer : IEqualityComparer<XYZ>
{
    private const double eps = 1e-6;

    public bool Equals(XYZ p1, XYZ p2)
    {
        return p1.IsAlmostEqualTo(p2, eps);
    }

    public int GetHashCode(XYZ p)
    {
        return
            (p.X.ToString("F3") + "_" +
             p.Y.ToString("F3") + "_" +
             p.Z.ToString("F3")).GetHashCode();
    }
}
