// Stand-in for Revit's API, for running the add-in off Revit: the host's side of a command, which the
// example or a test plays.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Cancelled, Failed }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIDocument document) { Application = new UIApplication { ActiveUIDocument = document }; }

        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; internal set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }

    public static class TaskDialog
    {
        public static void Show(string title, string mainInstruction) => Console.WriteLine(title + ": " + mainInstruction);
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Element }

    public class Selection
    {
        private IList<Reference> references = new List<Reference>();

        /// <summary>What the user picks when a command asks.</summary>
        public void SetReferences(IList<Reference> references) { this.references = references; }

        public IList<Reference> PickObjects(ObjectType objectType) => references;
    }
}
