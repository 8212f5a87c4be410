// Stand-in for VectorDraw's collections, not VectorDraw's code: written from the calls that
// VisioConverter makes, with only what those calls and a caller that builds a drawing need.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdCollections
{
    public class vdCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();

        public int Count { get { return Items.Count; } }

        public T this[int index] { get { return Items[index]; } }

        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class vdXProperties : vdCollection<vdXProperty>
    {
        /// <summary>
        /// The property with exactly this name, or null.
        /// </summary>
        public vdXProperty FindName(string name)
        {
            return Items.FirstOrDefault(p => p.Name == name);
        }

        public vdXProperty Add(string name)
        {
            vdXProperty prop = new vdXProperty();
            prop.Name = name;
            Items.Add(prop);
            return prop;
        }

        public void AddItem(vdXProperty prop) { Items.Add(prop); }
    }

    /// <summary>
    /// A layout's figures; each one added gets the document's next handle.
    /// </summary>
    public class vdEntities : vdCollection<vdFigure>
    {
        private readonly vdLayout layout;

        internal vdEntities(vdLayout layout)
        {
            this.layout = layout;
        }

        public void AddItem(vdFigure figure)
        {
            figure.Layout = layout;
            figure.Handle = new vdHandle(++layout.Document.lastHandle);
            Items.Add(figure);
        }
    }

    public class vdSelection : vdCollection<vdFigure>
    {
        public enum AddItemCheck
        {
            Nochecking
        }

        public vdSelection() { }

        internal vdSelection(vdDocument document, string name)
        {
            Document = document;
            Name = name;
        }

        public string Name { get; private set; }

        internal vdDocument Document { get; private set; }

        /// <summary>
        /// Adds each figure of the active layout whose box overlaps the window of two corners.
        /// </summary>
        public void Select(RenderSelect.SelectingMode mode, gPoints corners)
        {
            Box window = new Box(corners);
            Items.AddRange(Document.ActiveLayOut.Entities.Where(f => f.BoundingBox.Overlaps(window)));
        }

        public void ApplyFilter(vdFilterObject filter)
        {
            Items.RemoveAll(f => !filter.Passes(f));
        }

        public void FilterSelect(vdFilterObject filter)
        {
            Items.Clear();
            Items.AddRange(Document.ActiveLayOut.Entities.Where(filter.Passes));
        }

        public void RemoveAll() { Items.Clear(); }

        public void AddItem(vdFigure figure, bool check, AddItemCheck checkMode) { Items.Add(figure); }
    }
}

namespace VectorDraw.Serialize
{
    /// <summary>
    /// The document's named selections.
    /// </summary>
    public class vdSelections : vdCollection<vdSelection>
    {
        private readonly vdDocument document;

        internal vdSelections(vdDocument document)
        {
            this.document = document;
        }

        public vdSelection FindName(string name)
        {
            return Items.FirstOrDefault(s => s.Name == name);
        }

        public vdSelection Add(string name)
        {
            vdSelection selection = new vdSelection(document, name);
            Items.Add(selection);
            return selection;
        }
    }
}

namespace VectorDraw.Professional.Constants
{
    public class vdLayouts : vdCollection<vdLayout>
    {
        public vdLayout FindName(string name)
        {
            return Items.FirstOrDefault(l => l.Name == name);
        }
    }
}
