// Does Revit's part, so the add-in can be tried off Revit: builds a small model on the stand-in for
// Revit's API (stubs/RevitAPI), picks its elements as the user would, and runs the external command.
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RvtToPrmt;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        var doc = new Document();
        doc.Add(new View3D());
        FamilySymbol symbol = Symbol(doc, 400, 200);
        string message = "";
        Result result = Run(doc, ref message,
            Slab(doc, 12000, 8000),
            Wall(doc, StructuralWallUsage.Bearing, 200, 0, 0, 12000, 0),
            Wall(doc, StructuralWallUsage.Bearing, 200, 0, 8000, 12000, 8000),
            Wall(doc, StructuralWallUsage.NonBearing, 250, 0, 0, 0, 8000),
            Wall(doc, StructuralWallUsage.NonBearing, 100, 6000, 0, 6000, 8000),
            Column(doc, symbol, 3000, 4000, 0),
            Column(doc, symbol, 9000, 4000, Math.PI / 2));
        Console.WriteLine(result + " " + message);
    }

    /// <summary>Picks the elements and runs the command on them, as Revit does.</summary>
    public static Result Run(Document doc, ref string message, params Element[] picked)
    {
        var ui = new UIDocument(doc);
        ui.Selection.SetReferences(picked.Select(e => new Reference(e)).ToList());
        return new HouseToPrometey().Execute(new ExternalCommandData(ui), ref message, new ElementSet());
    }

    // Lengths below are in millimetres; walls and columns stand from 0 to 2800, under a slab 200 thick.
    public static XYZ Point(double x, double y, double z = 0) =>
        new XYZ(Mm(x), Mm(y), Mm(z));

    public static double Mm(double mm) => UnitUtils.ConvertToInternalUnits(mm, UnitTypeId.Millimeters);

    /// <summary>A rectangular slab from (0, 0) to (length, width).</summary>
    public static Floor Slab(Document doc, double length, double width)
    {
        XYZ[] corners = { Point(0, 0, 3000), Point(length, 0, 3000), Point(length, width, 3000), Point(0, width, 3000) };
        var loop = new CurveArray();
        for (int i = 0; i < 4; i++)
            loop.Add(Line.CreateBound(corners[i], corners[(i + 1) % 4]));
        var sketch = doc.Add(new Sketch());
        sketch.Profile.Add(loop);
        var slab = doc.Add(new Floor(sketch));
        slab.Parameters.Add(new Parameter("Толщина", Mm(200)));
        slab.Solids.Add(new Solid(Point(0, 0, 2800), Point(length, width, 3000)));
        return slab;
    }

    public static Wall Wall(Document doc, StructuralWallUsage usage, double width, double x0, double y0, double x1, double y1)
    {
        var type = doc.Add(new WallType { Width = Mm(width) });
        var wall = doc.Add(new Wall(type, Line.CreateBound(Point(x0, y0), Point(x1, y1)), usage));
        wall.Solids.Add(new Solid(Point(x0, y0), Point(x1, y1, 2800)));
        return wall;
    }

    /// <summary>A column type whose section sides are the parameters "b" and "h".</summary>
    public static FamilySymbol Symbol(Document doc, double b, double h)
    {
        var symbol = doc.Add(new FamilySymbol());
        symbol.Parameters.Add(new Parameter("b", Mm(b)));
        symbol.Parameters.Add(new Parameter("h", Mm(h)));
        return symbol;
    }

    /// <summary>A column of a 400 x 400 box, turned by rotation radians.</summary>
    public static FamilyInstance Column(Document doc, FamilySymbol symbol, double x, double y, double rotation, int style = 0)
    {
        var column = doc.Add(new FamilyInstance(symbol, new LocationPoint(Point(x, y), rotation), style));
        column.Solids.Add(new Solid(Point(x - 200, y - 200), Point(x + 200, y + 200, 2800)));
        return column;
    }
}
