// Stand-in for VectorDraw's document objects, not VectorDraw's code: written from the calls that
// VisioConverter makes, with only what those calls and a caller that builds a drawing need.
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// A drawing, created with a "Model" layout that is its active layout.
    /// </summary>
    public class vdDocument
    {
        internal long lastHandle;

        public vdDocument()
        {
            LayOuts = new vdLayouts();
            Selections = new vdSelections(this);
            World2PixelMatrix = new Matrix();
            vdLayout model = new vdLayout();
            model.Name = "Model";
            model.Document = this;
            LayOuts.Items.Add(model);
            ActiveLayOut = model;
        }

        public vdLayouts LayOuts { get; private set; }

        public vdLayout ActiveLayOut { get; set; }

        public vdSelections Selections { get; private set; }

        public Matrix World2PixelMatrix { get; private set; }

        public string FileName { get; set; }
    }

    public class vdLayout
    {
        public vdLayout()
        {
            Entities = new vdEntities(this);
            Render = new vdRender();
        }

        public string Name { get; set; }

        public vdEntities Entities { get; private set; }

        public vdRender Render { get; private set; }

        internal vdDocument Document { get; set; }
    }

    public class vdXProperty
    {
        public enum TransformationType
        {
            None
        }

        public string Name { get; set; }

        public object PropValue { get; set; }

        public TransformationType TransformID { get; set; }

        internal vdDocument Document { get; private set; }

        public void SetUnRegisterDocument(vdDocument document)
        {
            Document = document;
        }
    }

    /// <summary>
    /// A figure passes when its layout is listed, or none is, and its type is listed, or none is.
    /// A type name, less a leading "VDraw.", names the figure's class; "Attrib" names an insert
    /// that holds attributes.
    /// </summary>
    public class vdFilterObject
    {
        public vdFilterObject()
        {
            Types = new vdNames();
            LayOuts = new vdNames();
        }

        public vdNames Types { get; private set; }

        public vdNames LayOuts { get; private set; }

        internal bool Passes(vdFigure figure)
        {
            if (LayOuts.Count > 0 && (figure.Layout == null || !LayOuts.Contains(figure.Layout.Name)))
                return false;
            if (Types.Count == 0)
                return true;
            foreach (string name in Types)
            {
                string type = name.StartsWith("VDraw.") ? name.Substring("VDraw.".Length) : name;
                if (type == figure.GetType().Name)
                    return true;
                if (type == "Attrib" && figure is vdInsert && ((vdInsert)figure).Attributes.Count > 0)
                    return true;
            }
            return false;
        }
    }

    public class vdNames : vdCollection<string>
    {
        public void AddItem(string name) { Items.Add(name); }

        public void RemoveAll() { Items.Clear(); }
    }
}
