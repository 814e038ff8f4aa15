// Stand-in for Revit's API, for running the add-in off Revit: a small model held in memory, with
// lengths in feet and angles in radians, as Revit keeps them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    public enum RegenerationOption { Manual }

    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }

    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralWallUsage { NonBearing, Bearing, Shear, Combined }
}

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_StructuralColumns, OST_Floors, OST_Walls, OST_Views }

    public enum BuiltInParameter { SLANTED_COLUMN_TYPE_PARAM }

    public enum ViewDetailLevel { Fine }

    public class ElementId
    {
        internal ElementId(int value) { IntegerValue = value; }

        public int IntegerValue { get; }
    }

    public class ElementSet { }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }

        public ElementId ElementId { get; }
    }

    /// <summary>The model; it gives each element added to it its id.</summary>
    public class Document
    {
        internal readonly List<Element> Elements = new List<Element>();

        public T Add<T>(T element) where T : Element
        {
            element.Id = new ElementId(Elements.Count);
            Elements.Add(element);
            return element;
        }

        public Element GetElement(ElementId id) => Elements[id.IntegerValue];

        public Element GetElement(Reference reference) => GetElement(reference.ElementId);
    }

    /// <summary>The model here has no undo, so a transaction has nothing to keep.</summary>
    public class Transaction
    {
        public Transaction(Document document, string name) { }

        public void Start() { }

        public void Commit() { }
    }

    public class Category
    {
        internal Category(BuiltInCategory builtInCategory) { BuiltInCategory = builtInCategory; }

        public BuiltInCategory BuiltInCategory { get; }
    }

    public class Definition
    {
        public string Name { get; internal set; }
    }

    public class Parameter
    {
        private readonly double value;

        public Parameter(string name, double value, BuiltInParameter? id = null)
        {
            Definition = new Definition { Name = name };
            this.value = value;
            Id = id;
        }

        public Definition Definition { get; }
        internal BuiltInParameter? Id { get; }

        public double AsDouble() => value;

        public int AsInteger() => (int)AsDouble();
    }

    public class Element
    {
        /// <summary>The element's type (a wall type, a column symbol), itself an element of the model.</summary>
        internal Element Type;

        public ElementId Id { get; internal set; }
        public Category Category { get; protected set; }
        public Location Location { get; set; }
        public IList<Parameter> Parameters { get; } = new List<Parameter>();
        public IList<Parameter> ParametersMap => Parameters;
        /// <summary>The element's geometry, in model coordinates.</summary>
        public IList<Solid> Solids { get; } = new List<Solid>();

        public ElementId GetTypeId() => Type.Id;

        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);

        public Parameter get_Parameter(BuiltInParameter id) => Parameters.FirstOrDefault(p => p.Id == id);

        public virtual GeometryElement get_Geometry(Options options) => new GeometryElement(Solids);

        /// <summary>The box around the element's solids, the same in every view; null without geometry.</summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            if (Solids.Count == 0)
                return null;
            var boxes = Solids.Select(s => s.GetBoundingBox()).ToList();
            return new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
                Max = new XYZ(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z))
            };
        }
    }

    public class View : Element
    {
        public View() { Category = new Category(BuiltInCategory.OST_Views); }
    }

    public class View3D : View
    {
        public bool IsTemplate { get; set; }
    }

    public class Sketch : Element
    {
        public CurveArrArray Profile { get; } = new CurveArrArray();
    }

    public class Floor : Element
    {
        public Floor(Sketch sketch)
        {
            Category = new Category(BuiltInCategory.OST_Floors);
            SketchId = sketch.Id;
        }

        public ElementId SketchId { get; }
    }

    public class WallType : Element
    {
        public double Width { get; set; }
    }

    public class Wall : Element
    {
        public Wall(WallType type, Curve curve, StructuralWallUsage usage)
        {
            Category = new Category(BuiltInCategory.OST_Walls);
            Type = type;
            Location = new LocationCurve(curve);
            StructuralUsage = usage;
        }

        public StructuralWallUsage StructuralUsage { get; }
        public WallType WallType => (WallType)Type;
        public double Width => WallType.Width;
    }

    public class FamilySymbol : Element { }

    /// <summary>
    /// A structural column. Each carries its column style: 0 vertical, 1 angle-driven, 2 end-point-driven.
    /// </summary>
    public class FamilyInstance : Element
    {
        public FamilyInstance(FamilySymbol symbol, LocationPoint location, int columnStyle = 0)
        {
            Category = new Category(BuiltInCategory.OST_StructuralColumns);
            Type = symbol;
            Location = location;
            Parameters.Add(new Parameter("Стиль колонны", columnStyle, BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM));
        }

        public FamilySymbol Symbol => (FamilySymbol)Type;

        public Transform GetTransform()
        {
            var location = (LocationPoint)Location;
            return new Transform(location.Point, location.Rotation);
        }

        /// <summary>The family's solids come inside one instance.</summary>
        public override GeometryElement get_Geometry(Options options) =>
            new GeometryElement(new[] { new GeometryInstance(Solids) });
    }

    public class Location { }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point, double rotation)
        {
            Point = point;
            Rotation = rotation;
        }

        public XYZ Point { get; }
        public double Rotation { get; }
    }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }

        public Curve Curve { get; }
    }

    /// <summary>A point or vector in feet. Equality stays by reference.</summary>
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public bool IsAlmostEqualTo(XYZ source, double tolerance) =>
            Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance && Math.Abs(Z - source.Z) <= tolerance;
    }

    /// <summary>A move by Origin after a turn about Z.</summary>
    public class Transform
    {
        private readonly XYZ origin;
        private readonly double angle;

        internal Transform(XYZ origin, double angle)
        {
            this.origin = origin;
            this.angle = angle;
        }

        public static Transform Identity => new Transform(new XYZ(0, 0, 0), 0);

        public XYZ OfPoint(XYZ point) => new XYZ(
            origin.X + point.X * Math.Cos(angle) - point.Y * Math.Sin(angle),
            origin.Y + point.X * Math.Sin(angle) + point.Y * Math.Cos(angle),
            origin.Z + point.Z);
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }

    public abstract class Curve : GeometryObject
    {
        private readonly XYZ[] ends;

        protected Curve(XYZ start, XYZ end) { ends = new[] { start, end }; }

        /// <summary>A new point at each call.</summary>
        public XYZ GetEndPoint(int index) => new XYZ(ends[index].X, ends[index].Y, ends[index].Z);
    }

    public class Line : Curve
    {
        private Line(XYZ start, XYZ end) : base(start, end) { }

        public static Line CreateBound(XYZ start, XYZ end) => new Line(start, end);
    }

    public class CurveArray : List<Curve> { }

    public class CurveArrArray : List<CurveArray> { }

    public class ForgeTypeId
    {
        internal ForgeTypeId(double perFoot) { PerFoot = perFoot; }

        internal double PerFoot { get; }
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId(304.8);
    }

    public static class UnitUtils
    {
        public static double ConvertToInternalUnits(double value, ForgeTypeId unit) => value / unit.PerFoot;
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }
    }

    public class GeometryObject { }

    public class GeometryElement : List<GeometryObject>
    {
        internal GeometryElement(IEnumerable<GeometryObject> objects) : base(objects) { }
    }

    /// <summary>Holds its solids in model coordinates, so the transform passed in is not applied again.</summary>
    public class GeometryInstance : GeometryObject
    {
        private readonly IList<Solid> solids;

        internal GeometryInstance(IList<Solid> solids) { this.solids = solids; }

        public GeometryElement GetInstanceGeometry(Transform transform) => new GeometryElement(solids);
    }

    /// <summary>An axis-aligned box.</summary>
    public class Solid : GeometryObject
    {
        private readonly XYZ min, max;

        public Solid(XYZ min, XYZ max)
        {
            this.min = min;
            this.max = max;
        }

        public double Volume => (max.X - min.X) * (max.Y - min.Y) * (max.Z - min.Z);

        public BoundingBoxXYZ GetBoundingBox() => new BoundingBoxXYZ { Min = min, Max = max };
    }

    public class ElementCategoryFilter
    {
        public ElementCategoryFilter(BuiltInCategory category) { Category = category; }

        internal BuiltInCategory Category { get; }
    }

    /// <summary>The document's elements of the class (subclasses too) and category asked for.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document) { elements = document.Elements; }

        public FilteredElementCollector OfClass(Type type)
        {
            elements = elements.Where(type.IsInstanceOfType);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementCategoryFilter filter)
        {
            elements = elements.Where(e => e.Category?.BuiltInCategory == filter.Category);
            return this;
        }

        public IList<Element> ToElements() => elements.ToList();

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
