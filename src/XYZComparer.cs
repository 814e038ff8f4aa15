using Autodesk.Revit.DB;
using System.Collections.Generic;

/// <summary>
/// Points closer than 1e-6 feet compare equal; any rounding of the coordinates could part two such
/// points, so all points share one hash and Equals decides.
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
        return 0;
    }
}
