using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitToPrometey;
using RvtToPrmt;
using Xunit;

/// <summary>The parts of the export that Execute joins; every X and Y is shifted by 30480 mm.</summary>
public class ExportTests
{
    private const float conv = 0.3048F;
    private readonly Document doc = new Document();
    private readonly HouseToPrometey command = new HouseToPrometey();
    private readonly Form1 form = new Form1();

    private static IList<Reference> Picked(params Element[] elements) => elements.Select(e => new Reference(e)).ToList();

    [Fact]
    public void SlabLinesHoldTopThicknessAndEachCornerOnce()
    {
        Floor slab = Program.Slab(doc, 12000, 8000);
        Floor bare = Program.Slab(doc, 6000, 6000);
        bare.Parameters.Clear();
        doc.Add(new View3D { IsTemplate = true });
        Assert.Empty(command.floors(doc, Picked(slab), conv));

        doc.Add(new View3D());
        List<string> lines = command.floors(doc, Picked(slab, bare), conv);

        Assert.Matches(@"^CombinePlane\d+;3000;200;30480;30480;42480;30480;42480;38480;30480;38480;$", Assert.Single(lines));
        // Points within the tolerance stay one corner even where rounding to 0.001 parts them.
        Assert.Single(new[] { new XYZ(0.0004999, 0, 0), new XYZ(0.0005001, 0, 0) }.Distinct(new XYZComparer()));
    }

    [Fact]
    public void WallLinesTakeTheNameAndSkipWallsWithoutLocation()
    {
        Wall lost = Program.Wall(doc, StructuralWallUsage.Bearing, 200, 0, 0, 6000, 0);
        lost.Location = null;
        Wall wall = Program.Wall(doc, StructuralWallUsage.Bearing, 300, 1000, 2000, 7000, 2000);

        List<string> lines = command.Walls(doc, Picked(lost, wall), conv, form, "WallConcrete");

        Assert.Matches(@"^WallConcrete\d+;0;300;2800;31480;32480;37480;32480;20;6;20;6;-370$", Assert.Single(lines));
    }

    [Fact]
    public void ColumnLinesPutTheLargerSideFirstAndStopOnSlantedColumnsOrMissingSides()
    {
        form.comboBox1.Text = "b";
        form.comboBox2.Text = "h";
        FamilySymbol symbol = Program.Symbol(doc, 200, 400);
        FamilyInstance upright = Program.Column(doc, symbol, 3000, 4000, 0);
        FamilyInstance turned = Program.Column(doc, symbol, 9000, 4000, Math.PI / 2);
        // The instance's own b wins over the type's; a thin solid under 0.1 cubic feet is not its height.
        turned.Parameters.Add(new Parameter("b", Program.Mm(600)));
        turned.Solids.Add(new Solid(Program.Point(9000, 4000), Program.Point(9001, 4001, 3500)));

        List<string> lines = command.Columns(doc, Picked(upright, turned), conv, form);

        Assert.Matches(@"^CombinePylon\d+;33480;34480;0;400;200;2800;20;90;6;20;6;200;-370$", lines[0]);
        Assert.Matches(@"^CombinePylon\d+;39480;34480;0;600;400;2800;20;-90;6;20;6;200;-370$", lines[1]);
        FamilyInstance slanted = Program.Column(doc, symbol, 3000, 4000, 0, 1);
        Assert.Throws<OperationCanceledException>(() => command.Columns(doc, Picked(slanted), conv, form));

        // One side from the type and one from the instance are both read; a side found in neither stops.
        upright.Parameters.Add(new Parameter("hc", Program.Mm(500)));
        form.comboBox2.Text = "hc";
        Assert.Matches(@"^CombinePylon\d+;33480;34480;0;500;200;", Assert.Single(command.Columns(doc, Picked(upright), conv, form)));
        form.comboBox2.Text = "нет";
        Assert.Throws<OperationCanceledException>(() => command.Columns(doc, Picked(upright), conv, form));
    }

    [Fact]
    public void ParameterChoicesAreTheFirstColumnsTypeThenInstanceNames()
    {
        FamilyInstance first = Program.Column(doc, Program.Symbol(doc, 400, 200), 0, 0, 0);
        FamilySymbol other = doc.Add(new FamilySymbol());
        other.Parameters.Add(new Parameter("d", 1));

        command.LoadParamColumnWall(doc, Picked(first, Program.Column(doc, other, 0, 0, 0)), Picked(), form);

        IEnumerable<string> names = new[] { "b", "h" }.Concat(first.Parameters.Select(p => p.Definition.Name));
        Assert.Equal(names, form.comboBox1.Items.Cast<string>());
        Assert.Equal(names, form.comboBox2.Items.Cast<string>());
    }

    [Fact]
    public void OlderSlabExportJoinsAllSlabsInOneLine()
    {
        Floor big = Program.Slab(doc, 12000, 8000);
        Floor last = Program.Slab(doc, 6000, 6000);
        last.Parameters[0] = new Parameter("Толщина", Program.Mm(250));
        last.Solids[0] = new Solid(Program.Point(0, 0, 5750), Program.Point(6000, 6000, 6000));

        string line = command.floor(doc, Picked(big, last), conv);

        Assert.Matches(@"^CombinePlane\d+;6000;250;30480;30480;42480;30480;42480;38480;30480;38480;"
            + "30480;30480;36480;30480;36480;36480;30480;36480;$", line);
    }
}
