using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitToPrometey;
using RevitToPrometey.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the command as Revit does and answers its dialogs as the user does.</summary>
public class ExecuteTests : IDisposable
{
    private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prm");
    private readonly Document doc = new Document();
    private Form1 dialog;

    public ExecuteTests()
    {
        Settings.Default.Reset();
        doc.Add(new View3D());
    }

    public void Dispose() => File.Delete(file);

    /// <summary>
    /// In the command's dialog the user does what is given and presses OK; in the save dialog types
    /// the file name and presses Save, or Cancel.
    /// </summary>
    private Result Run(Action<Form1> user, bool save, params Element[] picked)
    {
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form is Form1 shown)
                {
                    dialog = shown;
                    user(shown);
                    shown.AcceptButton.PerformClick();
                }
                else if (form != null)
                {
                    List<Control> controls = All(form).ToList();
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    controls.OfType<Button>().First(b => b.Text == (save ? "Save" : "Cancel")).PerformClick();
                }
            };
            timer.Start();
            string message = "";
            return Program.Run(doc, ref message, picked);
        }
    }

    private static IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

    [Fact]
    public void ExportsSlabsBearingWallsColumnsAndNonBearingWallsInOrder()
    {
        Result result = Run(user => { }, true,
            Program.Slab(doc, 12000, 8000),
            Program.Wall(doc, StructuralWallUsage.Bearing, 200, 0, 0, 12000, 0),
            Program.Wall(doc, StructuralWallUsage.NonBearing, 250, 0, 0, 0, 8000),
            Program.Wall(doc, StructuralWallUsage.NonBearing, 100, 6000, 0, 6000, 8000),
            Program.Column(doc, Program.Symbol(doc, 400, 200), 3000, 4000, 0));

        Assert.Equal(Result.Succeeded, result);
        Assert.All(new[] { dialog.label10, dialog.label11, dialog.label12, dialog.label15 }, label => Assert.Equal("1 шт.", label.Text));
        Assert.Equal(new[] { "b", "h" }, dialog.comboBox1.Items.Cast<string>().Take(2));
        List<List<string>> lists;
        using (var stream = File.OpenRead(file))
            lists = (List<List<string>>)new BinaryFormatter().Deserialize(stream);
        Assert.Equal(new[] { 1, 1, 1, 1 }, lists.Select(l => l.Count));
        Assert.Matches(@"^CombinePlane\d+;3000;200;30480;30480;", lists[0][0]);
        Assert.Matches(@"^WallConcrete\d+;0;200;2800;", lists[1][0]);
        Assert.Matches(@"^CombinePylon\d+;33480;34480;0;400;200;2800;", lists[2][0]);
        Assert.Matches(@"^WallArchitec\d+;0;250;2800;", lists[3][0]);
    }

    [Fact]
    public void NoSlabPickedGivesTheErrorAndNoFile()
    {
        var output = new StringWriter();
        Console.SetOut(output);

        Run(user => { }, true, Program.Wall(doc, StructuralWallUsage.Bearing, 200, 0, 0, 12000, 0));

        Assert.Equal(Color.Red, dialog.label11.ForeColor);
        Assert.Contains("Ошибка", output.ToString());
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void CancellingTheSaveDialogWritesNoFile()
    {
        Assert.Equal(Result.Cancelled, Run(user => { }, false, Program.Slab(doc, 12000, 8000)));
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void TheNextRunStartsFromTheChoicesConfirmed()
    {
        Element[] picked = { Program.Slab(doc, 12000, 8000), Program.Wall(doc, StructuralWallUsage.NonBearing, 250, 0, 0, 0, 8000) };
        Run(user =>
        {
            user.comboBox1.Text = "h";
            user.comboBox2.Text = "b";
            user.numericUpDown1.Value = 300;
        }, false, picked);

        Run(user => { }, false, picked);

        Assert.Equal(("h", "b", 300m), (dialog.comboBox1.Text, dialog.comboBox2.Text, dialog.numericUpDown1.Value));
        // The stored 300 mm now leaves the 250 mm wall out.
        Assert.Equal("0 шт.", dialog.label15.Text);
    }
}
