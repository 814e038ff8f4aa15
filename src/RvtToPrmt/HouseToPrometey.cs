/*
 * Runs as a Revit command that has the user pick elements, then sorts them into structural
 * columns, floor slabs, bearing walls and non-bearing walls at least a chosen width. It shows
 * their counts on a form and fills two combo boxes with parameter names from one column. After the
 * dialog closes, each category becomes a list of semicolon-separated records in millimetres. The
 * four lists are written with BinaryFormatter to a file the user picks. LoadParamColumnWall must
 * run before the dialog, because Columns reads the combo box texts the user chose there; the
 * fields h, a and length carry values between calls.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RevitToPrometey.Properties;
using System.Threading;

namespace RvtToPrmt
{
    /// <summary>
    /// Manual transaction mode means Revit does not wrap the command in a transaction, so any model
    /// change needs the Transaction that Execute opens itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class HouseToPrometey : IExternalCommand
    {

        /// <summary>
        /// Raw slab thickness in Revit internal units (feet), set by floor() from the last slab
        /// that has the thickness parameter.
        /// </summary>
        double a;
        /// <summary>
        /// Feet-to-metres factor; every export multiplies by conv and then 1000, so 1 ft becomes
        /// 304.8 and rounds to 305 mm.
        /// </summary>
        private float conv = 0.3048F;

        public string floorName;
        private double floorThiknes;
        /// <summary>
        /// Columns overwrites this per column from solid geometry; as a field it keeps its value
        /// from one column to the next and between calls.
        /// </summary>
        private double length;
        /// <summary>
        /// Top Z of the last slab read by floor(); Walls declares a local h that hides this field.
        /// </summary>
        private double h;
        /// <summary>
        /// Offset in feet added to every exported X and Y before conversion, so a point at X = 0 ft
        /// is written as 100 * 0.3048 * 1000 = 30480 mm.
        /// </summary>
        private double SmeshenieXYZ = 100;

        /// <summary>
        /// Returns Cancelled only when the save dialog is dismissed; the column checks throw
        /// OperationCanceledException instead, which ends the command before any file is written.
        /// </summary>
        public Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;

            RevitToPrometey.Form1 f1 = new RevitToPrometey.Form1();
            // Restores the last used section parameter names, which Columns later looks up by the
            // combo box text.
            f1.comboBox1.Text = Settings.Default.ColumnX;
            f1.comboBox2.Text = Settings.Default.ColumnY;
            try
            {
                // Assigning a stored value outside the control's range throws, so the fallback
                // sets 200 mm instead.
                f1.numericUpDown1.Value = Settings.Default.ArchWallB;
            }
            catch
            {
                f1.numericUpDown1.Value = new decimal(200);
            }
            

            TaskDialog.Show("Общая информация ", "Выберите стены, пилоны и плиту перекрытия одного уровня");

            UIDocument udoc = commandData.Application.ActiveUIDocument;

            Transaction t = new Transaction(doc, "RevitToPrometey");

            // Read before the dialog is shown, so the sorting below always uses the stored or
            // fallback width, not one typed into the form.
            int archWallWidth = (int)f1.numericUpDown1.Value;

            // Cancelling the pick throws OperationCanceledException, which ends the command here.
            IList<Reference> selected = udoc.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element);
            IList<Reference> structuralColumns = new List<Reference>();
            IList<Reference> structuralFloorSlabs = new List<Reference>();
            IList<Reference> structuralWalls = new List<Reference>();
            IList<Reference> architecturalWalls = new List<Reference>();
            foreach (Reference id in selected)
            {

                // A reference that no longer resolves to an element is skipped.
                Element e = doc.GetElement(id);
                if (e != null)
                {
                    //Column
                    if (e.Category.BuiltInCategory == BuiltInCategory.OST_StructuralColumns)
                    {
                        structuralColumns.Add(id);

                    }
                    //перекрытия
                    if (e.Category.BuiltInCategory == BuiltInCategory.OST_Floors)
                    {


                        structuralFloorSlabs.Add(id);
                    }
                    //стены
                    if (e.Category.BuiltInCategory == BuiltInCategory.OST_Walls)
                    {

                        // Elements in the Walls category that are not Wall objects fall into
                        // neither wall list.
                        Wall f = e as Wall;
                        if (f != null)
                        {
                            // Any usage other than NonBearing counts as structural; a non-bearing
                            // wall is kept only at or above the width threshold, e.g. with 200 mm
                            // (about 0.656 ft) a 150 mm partition is dropped from both lists.
                            if (f.StructuralUsage != StructuralWallUsage.NonBearing)
                            {
                                structuralWalls.Add(id);
                            }
                            else if (f.Width >= UnitUtils.ConvertToInternalUnits(archWallWidth, UnitTypeId.Millimeters))
                            {
                                architecturalWalls.Add(id);
                            }
                        }

                    }


                }

            }
            // A red label marks an empty category; only the slab label's colour is checked after
            // the dialog.
            f1.label10.Text = structuralColumns.Count.ToString() + " шт.";
            f1.label11.Text = structuralFloorSlabs.Count.ToString() + " шт.";
            f1.label12.Text = structuralWalls.Count.ToString() + " шт.";
            f1.label15.Text = architecturalWalls.Count.ToString() + " шт.";
            if (structuralFloorSlabs.Count < 1)
            {
                f1.label11.ForeColor = System.Drawing.Color.Red;
            }
            if (structuralColumns.Count < 1)
            {
                f1.label10.ForeColor = System.Drawing.Color.Red;
            }
            if (structuralWalls.Count < 1)
            {
                f1.label12.ForeColor = System.Drawing.Color.Red;
            }
            if (architecturalWalls.Count < 1)
            {
                f1.label15.ForeColor = System.Drawing.Color.Red;
            }

            // Fills the parameter choices before ShowDialog so the user can pick section
            // parameters in the dialog.
            LoadParamColumnWall(doc, structuralColumns, structuralWalls, f1);

            f1.ShowDialog();
            // The label colour acts as the flag for "no slabs"; empty column or wall lists still
            // export as empty lists.
            if (f1.label11.ForeColor == System.Drawing.Color.Red)
            {
                TaskDialog.Show("Ошибка", "У вас менее одного перекрытия в модели, необходимо хотя бы одно");

            }

            if (f1.label11.ForeColor != System.Drawing.Color.Red)
            {

                List<List<string>> _strAll = new List<List<string>>();




                // The lists are added in the order floors, concrete walls, columns, architectural
                // walls, so each list's position in the file tells its kind.
                List<string> _Floor = floors(doc, structuralFloorSlabs, conv);

                // Throws OperationCanceledException on a column with missing section sizes or a
                // non-vertical style, so no file is saved.
                List<string> _column = Columns(doc, structuralColumns, conv, f1);
                List<string> _Wall = Walls(doc, structuralWalls, conv, f1
                    , "WallConcrete");
                List<string> _ArchWall = Walls(doc, architecturalWalls, conv, f1,
                    "WallArchitec");
                _strAll.Add(_Floor);
                _strAll.Add(_Wall);
                _strAll.Add(_column);
                _strAll.Add(_ArchWall);

                // All records are built before the file is chosen; cancelling here discards them.
                if (f1.saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return Result.Cancelled;
                }
                // FileMode.Create replaces an existing file of the same name.
                FileStream fs = new FileStream(f1.saveFileDialog1.FileName, FileMode.Create);

                var bf = new BinaryFormatter();
                bf.Serialize(fs, _strAll);
                fs.Close();
                t.Start();


                t.Commit();
            }



            return Result.Succeeded;

        }

        /// <summary>
        /// Gathers endpoints of the first profile loop of every slab with the thickness parameter
        /// into one list and returns a single record. That record uses the height and thickness of
        /// the last slab read.
        /// </summary>
        public string floor(Document doc, IList<Reference> structuralFloorSlabs, float conv)
        {
            List<XYZ> vertices = new List<XYZ>();


            foreach (Reference reference in structuralFloorSlabs)
            {

                Element element = doc.GetElement(reference);

                ElementCategoryFilter viewFilter = new ElementCategoryFilter(BuiltInCategory.OST_Views);
                View3D view3D = new FilteredElementCollector(doc).OfClass(typeof(View3D)).WherePasses(viewFilter).ToElements() as View3D;
                BoundingBoxXYZ bb = element.get_BoundingBox(view3D);

                // Set for each slab in turn, so the record holds the last slab's top.
                h = bb.Max.Z;



                if (element is Floor)
                {
                    Floor f = element as Floor;
                    Parameter floorThiknessParam = element.LookupParameter("Толщина");

                    if (floorThiknessParam != null)
                    {
                        a = floorThiknessParam.AsDouble();
                        floorThiknes = a;


                        foreach (CurveArray curveloop in (doc.GetElement(f.SketchId) as Sketch).Profile)
                        {
                            foreach (Curve curve in curveloop)
                            {
                                XYZ curveOrigin = curve.GetEndPoint(0);
                                XYZ curveOrigin1 = curve.GetEndPoint(1);
                                vertices.Add(curveOrigin);
                                vertices.Add(curveOrigin1);

                            }
                            // Only the first loop of the sketch profile is read; further loops are
                            // ignored.
                            break;

                        }



                    }



                }


            }

            List<XYZ> vertices1 = new List<XYZ>();

            foreach (XYZ v in vertices)
            {

                // Drops repeated points, so an endpoint shared by two consecutive curves is kept
                // once.
                if (!vertices1.Contains(v))

                {

                    vertices1.Add(v);

                }

            }

            List<XYZ> vertices2 = new List<XYZ>();
            // Keeps the points at indices 0, 2, 4 and so on.
            for (int i = 0; i < vertices1.Count; i = i + 2)
            {

                vertices2.Add(vertices1[i]);

            }


            Random rnd1 = new Random();
            // Name is the prefix, a timestamp to the millisecond and a random number from 1 to
            // 9998.
            string sName = "CombinePlane" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + rnd1.Next(1, 9999).ToString();
            // Record layout: name; top Z in mm; thickness in mm; then X;Y pairs in mm.
            var _str = sName + ";" + (Math.Round(h * conv * 1000)).ToString() + ";" + (Math.Round(a * conv * 1000)).ToString() + ";";


            foreach (XYZ v in vertices2)
            {

                _str = _str + (Math.Round((v.X + SmeshenieXYZ) * conv * 1000)).ToString() + ";" + (Math.Round((v.Y + SmeshenieXYZ) * conv * 1000)).ToString() + ";";

            }

            return _str;



        }
        /// <summary>
        /// Builds one record per slab; a slab is skipped if it is not a Floor, lacks the thickness
        /// parameter, has no resolvable sketch or no non-template 3D view exists.
        /// </summary>
        public List<string> floors(Document doc, IList<Reference> structuralFloorSlabs, float conv)
        {
            List<string> _strAll = new List<string>();





            foreach (Reference reference in structuralFloorSlabs)
            {
                Element element = doc.GetElement(reference);

                if (!(element is Floor floor))
                    continue;

                Parameter thicknessParam = element.LookupParameter("Толщина");
                if (thicknessParam == null)
                    continue;

                double thickness = thicknessParam.AsDouble();

                // A slab whose sketch id does not resolve to a Sketch produces no record.
                if (doc.GetElement(floor.SketchId) is Sketch sketch)
                {
                    CurveArrArray loops = sketch.Profile;
                    List<XYZ> vertices = new List<XYZ>();


                    foreach (CurveArray loop in loops)
                    {
                        foreach (Curve curve in loop)
                        {
                            vertices.Add(curve.GetEndPoint(0));
                            vertices.Add(curve.GetEndPoint(1));
                        }
                        break; // берем только первый контур
                    }
                    // Within a closed loop each corner ends one curve and starts the next, so a
                    // rectangle of four lines gives eight endpoints that reduce to its four
                    // corners, in the order first met.
                    List<XYZ> vertices2 = vertices
            .Distinct(new XYZComparer())
            .ToList();

                    // The first non-template 3D view supplies the bounding box; without one, no
                    // slab is exported.
                    var view = new FilteredElementCollector(doc)
                        .OfClass(typeof(View3D))
                        .Cast<View3D>()
                        .FirstOrDefault(v => !v.IsTemplate);

                    if (view != null)
                    {
                        // The top of the bounding box is exported as the slab level, e.g. 10 ft
                        // becomes 3048 mm.
                        double h1 = floor.get_BoundingBox(view).Max.Z;

                        Random rnd = new Random();
                        string id = "CombinePlane" +
                                    DateTime.Now.ToString("yyyyMMddHHmmssfff") +
                                    rnd.Next(1, 9999);

                        // For example a thickness of 0.656 ft gives 199.95, which rounds to 200
                        // mm.
                        string strFloor =
                            $"{id};{Math.Round(h1 * conv * 1000)};{Math.Round(thickness * conv * 1000)};";

                        foreach (XYZ v in vertices2)
                        {
                            // Offset then conversion: X = 0 ft gives 30480 mm, X = 1 ft gives
                            // 30785 mm after rounding.
                            double x_mm = (v.X + SmeshenieXYZ) * conv * 1000;
                            double y_mm = (v.Y + SmeshenieXYZ) * conv * 1000;

                            strFloor += Math.Round(x_mm) + ";";
                            strFloor += Math.Round(y_mm) + ";";
                        }

                        _strAll.Add(strFloor);
                        // Keeps the millisecond timestamp in each slab name distinct.
                        System.Threading.Thread.Sleep(20);
                    }
                }
            }

            return _strAll;
        }

        /// <summary>
        /// Adds the type parameter names and then the instance parameter names of one column to
        /// both combo boxes, so names may appear twice. The loop stops after the first column, and
        /// stops without adding anything if that element is not a FamilyInstance.
        /// </summary>
        public void LoadParamColumnWall(Document doc, IList<Reference> structuralColumns, IList<Reference> structuralWalls, RevitToPrometey.Form1 form)
        {
            foreach (Reference reference in structuralColumns)
            {
                Element element = doc.GetElement(reference);

                FamilyInstance beamColumn = element as FamilyInstance;
                if (beamColumn == null)
                {
                    break;
                }
                // Symbol is the column's family type, whose parameters come first in the lists.
                Element beamType = beamColumn.Symbol;
                foreach (Parameter par in beamType.Parameters)
                {
                    form.comboBox1.Items.Add(par.Definition.Name
                        );
                    form.comboBox2.Items.Add(par.Definition.Name
                        );


                }
                foreach (Parameter par in element.ParametersMap)
                {
                    form.comboBox1.Items.Add(par.Definition.Name
      );
                    form.comboBox2.Items.Add(par.Definition.Name
                        );


                }



                break;


            }






        }

        /// <summary>
        /// Builds one record per column: position, bottom, section sizes, height and an angle in
        /// degrees. It throws OperationCanceledException when a section size is zero or missing or
        /// when the column is not vertical.
        /// </summary>
        public List<string> Columns(Document doc, IList<Reference> structuralColumns, float conv, RevitToPrometey.Form1 form)
        {
            List<string> _strAll = new List<string>();




            foreach (Reference reference in structuralColumns)
            {

                Element element = doc.GetElement(reference);
                FamilyInstance beamColumn = element as FamilyInstance;
                double t = 0;
                double b = 0;
                // A missing parameter makes LookupParameter return null, and the exception leaves
                // the value unchanged; each side is read alone, so a type parameter for one side
                // and an instance parameter for the other are both found.
                try
                {
                    t = Math.Round(doc.GetElement(element.GetTypeId()).LookupParameter(form.comboBox1.Text).AsDouble() * conv * 1000);
                }
                catch
                {
                }
                try
                {
                    b = Math.Round(doc.GetElement(element.GetTypeId()).LookupParameter(form.comboBox2.Text).AsDouble() * conv * 1000);

                }
                catch
                {
                }
                // The instance lookups run after the type lookups, so when both the type and the
                // instance carry the named parameter, the instance value is kept.
                try
                {
                    t = Math.Round(beamColumn.LookupParameter(form.comboBox1.Text).AsDouble() * conv * 1000);
                }
                catch
                {
                }
                try
                {
                    b = Math.Round(beamColumn.LookupParameter(form.comboBox2.Text).AsDouble() * conv * 1000);


                }
                catch
                {
                }
                // A side that neither lookup finds stays 0; the command stops before the file is
                // saved rather than write a column without its section.
                if (t == 0 || b == 0)
                {
                    TaskDialog.Show("Проверка колонны", "Параметры сечения колонны «" + form.comboBox1.Text + "» и «" + form.comboBox2.Text + "» не найдены или равны нулю. Выберите параметры сечения и повторите выгрузку модели из Revit. Выполнение плагина прервано.");
                    throw new OperationCanceledException("Не найдены параметры сечения колонны. Выполнение плагина прервано.");
                }


                XYZ ldir = XYZ.BasisZ;
                beamColumn.GetTransform().OfPoint(ldir);

                Parameter columnStyle = element.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM);
                // When the column style is not vertical (0), the exception ends the command before
                // the file is saved.
                if (columnStyle != null && columnStyle.AsInteger() != 0)
                { //если колонна наклонная
                    TaskDialog.Show("Проверка колонны", "Колонна не вертикальная, укажите стиль колонны - Вертикально и повторите выгрузку модели из Revit. Выполнение плагина прервано.");
                    throw new OperationCanceledException("Колонна наклонная. Выполнение плагина прервано.");

                }
                //location





                LocationPoint lp = element.Location as LocationPoint;


                // The location point gives the column's plan position, and its Rotation gives the
                // angle used below.
                XYZ point = lp.Point;

                double xP = Math.Round((point.X + SmeshenieXYZ) * conv * 1000);
                double yP = Math.Round((point.Y + SmeshenieXYZ) * conv * 1000);
                // Radians times 57.2958 gives degrees: rotation 0 gives rot 90 and rotM 0;
                // rotation 1.5708 gives rot 0 and rotM -90.
                double rot = Math.Round(lp.Rotation * 57.2958) * -1 + 90;

                double rotM = Math.Round(lp.Rotation * 57.2958) * -1;


                Random rnd = new Random();



                string sName = "CombinePylon" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + rnd.Next(1, 9999).ToString();
                ElementCategoryFilter viewFilter = new ElementCategoryFilter(BuiltInCategory.OST_Views);
                View3D view3D = new FilteredElementCollector(doc).OfClass(typeof(View3D)).WherePasses(viewFilter).ToElements() as View3D;
                BoundingBoxXYZ bb = beamColumn.get_BoundingBox(view3D);
                // Bottom of the column's bounding box in mm, written as its base level.
                double z1 = Math.Round(bb.Min.Z * conv * 1000);

                // Fine detail geometry is collected, and RetrieveGeometry unpacks nested instances
                // so family solids are reached.
                Options opt = new Options();
                opt.ComputeReferences = true;
                opt.DetailLevel = ViewDetailLevel.Fine;
                List<Curve> curves = new List<Curve>();
                List<Solid> solids = new List<Solid>();

                RetrieveGeometry(element, opt, ref curves, ref solids);


                foreach (Solid solid in solids)
                {
                    // Only solids above 0.1 cubic feet count; when several qualify, the last one's
                    // Z extent sets the height.
                    if (solid.Volume > 0.1)
                    {
                        BoundingBoxXYZ bbs = solid.GetBoundingBox();
                        length = Math.Round((bbs.Max.Z - bbs.Min.Z) * conv * 1000);
                    }
                }
                // The larger side is always written first; equal sides take this branch and the
                // rot angle. For example t = 400 and b = 600 writes "600;400" with rot, while t =
                // 600 and b = 400 writes "600;400" with rotM.
                if (t <= b)
                {
                    // Layout: name; X; Y; bottom Z; larger side; smaller side; height; 20; angle;
                    // then fixed trailing values.
                    sName = sName + ";" + xP.ToString() + ";" + yP.ToString() + ";" + z1.ToString() + ";"
                      + b.ToString() + ";" + t.ToString() + ";" + length.ToString() + ";" + "20" + ";" + rot.ToString() + ";6;20;6;200;-370";
                    _strAll.Add(sName);
                }


                if (t > b)
                {
                    sName = sName + ";" + xP.ToString() + ";" + yP.ToString() + ";" + z1.ToString() + ";"
                     + t.ToString() + ";" + b.ToString() + ";" + length.ToString() + ";" + "20" + ";" + rotM.ToString() + ";6;20;6;200;-370";
                    _strAll.Add(sName);

                }






                // The pause keeps the millisecond timestamp in each column name distinct.
                System.Threading.Thread.Sleep(20);

            }


            return _strAll;
        }
        /// <summary>
        /// The name prefix passed in marks the records as concrete or architectural walls. Any
        /// exception for one wall, such as a missing LocationCurve, skips only that wall.
        /// </summary>
        public List<string> Walls(Document doc, IList<Reference> structuralWalls, float conv, RevitToPrometey.Form1 form, string name)
        {
            List<string> _strAll = new List<string>();




            foreach (Reference reference in structuralWalls)
            {

                Element element = doc.GetElement(reference);
                try
                {

                    var locationCurve = element.Location as LocationCurve;
                    // Only the two ends of the location line are exported, so an arc wall becomes
                    // a straight segment.
                    XYZ curveOrigin = locationCurve.Curve.GetEndPoint(0);
                    XYZ curveOrigin1 = locationCurve.Curve.GetEndPoint(1);

                    double xP = Math.Round((curveOrigin.X + SmeshenieXYZ) * conv * 1000);
                    double yP = Math.Round((curveOrigin.Y + SmeshenieXYZ) * conv * 1000);
                    double xP1 = Math.Round((curveOrigin1.X + SmeshenieXYZ) * conv * 1000);
                    double yP1 = Math.Round((curveOrigin1.Y + SmeshenieXYZ) * conv * 1000);
                    // This local h is the wall type's width in mm, not a height.
                    double h = Math.Round((element as Wall).WallType.Width * conv * 1000);

                    ElementCategoryFilter viewFilter = new ElementCategoryFilter(BuiltInCategory.OST_Views);
                    View3D view3D = new FilteredElementCollector(doc).OfClass(typeof(View3D)).WherePasses(viewFilter).ToElements() as View3D;
                    BoundingBoxXYZ bb = element.get_BoundingBox(view3D);
                    double z1 = Math.Round(bb.Min.Z * conv * 1000);
                    // The Z extent of the bounding box is exported as the wall height.
                    double length = Math.Round((bb.Max.Z - bb.Min.Z) * conv * 1000);

                    #region Работающий вариант
                    Random rnd = new Random();
                    string sName = name + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + rnd.Next(1, 9999).ToString();
                    // Layout: name; bottom Z; width; height; start X; start Y; end X; end Y; then
                    // fixed trailing values.
                    sName = sName + ";" + z1.ToString() + ";" + h.ToString() + ";" + length.ToString() + ";" + xP.ToString() + ";" + yP.ToString() + ";" + xP1.ToString() + ";" + yP1.ToString() + ";" + "20;6;20;6;-370";
                    #endregion

                    _strAll.Add(sName);
                    // The pause keeps the millisecond timestamp in each wall name distinct.
                    System.Threading.Thread.Sleep(20);
                }
                catch
                {

                }

            }


            return _strAll;
        }
        /// <summary>
        /// Replaces both caller lists with new ones through ref, then fills them from the element's
        /// geometry tree.
        /// </summary>
        public static void RetrieveGeometry(Element element, Options options,

ref List<Curve> curves, ref List<Solid> solids)
        {
            curves = new List<Curve>();
            solids = new List<Solid>();
            AddGeometry(element.get_Geometry(options), ref curves,
              ref solids);
        }

        private static void AddGeometry(GeometryElement geomElement,
          ref List<Curve> curves, ref List<Solid> solids)
        {
            // Each object is tested as a curve, a solid and an instance; any other kind is
            // ignored.
            foreach (GeometryObject geomObj in geomElement)
            {
                Curve curve = geomObj as Curve;

                if (curve != null)
                {
                    curves.Add(curve);
                }
                var solid = geomObj as Solid;

                if (solid != null)
                {
                    solids.Add(solid);
                }
                var geomInstance = geomObj as GeometryInstance;

                if (geomInstance != null)
                {
                    // Recursion descends into nested family instances; the identity transform adds
                    // nothing beyond the instance's own placement.
                    AddGeometry(
                      geomInstance.GetInstanceGeometry(Transform.Identity),
                      ref curves, ref solids);
                }
            }
        }


    }
}
