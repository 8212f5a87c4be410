// Stand-in for VectorDraw's figures, not VectorDraw's code: written from the calls that
// VisioConverter makes, with only what those calls and a caller that builds a drawing need.
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdPrimaries
{
    public abstract class vdFigure
    {
        protected vdFigure()
        {
            XProperties = new vdXProperties();
        }

        public vdXProperties XProperties { get; private set; }

        public abstract Box BoundingBox { get; }

        /// <summary>
        /// A deleted figure stays in its layout and is still selected.
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Given when the figure is added to a layout's Entities.
        /// </summary>
        public vdHandle Handle { get; internal set; }

        internal vdLayout Layout { get; set; }

        public void Update() { }
    }

    public class vdHandle
    {
        private readonly long value;

        internal vdHandle(long value)
        {
            this.value = value;
        }

        public string ToStringValue() { return value.ToString("X"); }
    }
}

namespace VectorDraw.Professional.vdFigures
{
    public class vdPolyline : vdFigure
    {
        public vdPolyline()
        {
            VertexList = new Vertexes();
        }

        public Vertexes VertexList { get; private set; }

        public override Box BoundingBox { get { return new Box(VertexList); } }
    }

    public class vdText : vdFigure
    {
        public vdText()
        {
            InsertionPoint = new gPoint();
        }

        public string TextString { get; set; }

        public gPoint InsertionPoint { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// Height high and Height times the character count wide, from the insertion point.
        /// </summary>
        public override Box BoundingBox
        {
            get
            {
                int length = TextString == null ? 0 : TextString.Length;
                gPoint far = new gPoint(InsertionPoint.x + Height * length, InsertionPoint.y + Height);
                return new Box(new[] { InsertionPoint, far });
            }
        }
    }

    public class vdAttrib : vdText
    {
        public string TagString { get; set; }

        public string ValueString
        {
            get { return TextString; }
            set { TextString = value; }
        }

        /// <summary>
        /// The insert that holds this attribute.
        /// </summary>
        public vdInsert Owner { get; internal set; }
    }

    public class vdInsert : vdFigure
    {
        public vdInsert()
        {
            InsertionPoint = new gPoint();
            Attributes = new vdAttributes(this);
        }

        public gPoint InsertionPoint { get; set; }

        public vdAttributes Attributes { get; private set; }

        /// <summary>
        /// Sets the value of an attribute the insert already holds; false when it holds none with
        /// that tag.
        /// </summary>
        public bool SetAttribValue(string tag, string value)
        {
            vdAttrib att = Attributes.FindTagName(tag);
            if (att == null) return false;
            att.ValueString = value;
            return true;
        }

        public override Box BoundingBox
        {
            get { return new Box(new[] { InsertionPoint }.Concat(Attributes.Select(a => a.InsertionPoint))); }
        }
    }

    public class vdAttributes : vdCollection<vdAttrib>
    {
        private readonly vdInsert owner;

        internal vdAttributes(vdInsert owner)
        {
            this.owner = owner;
        }

        public void AddItem(vdAttrib att)
        {
            att.Owner = owner;
            Items.Add(att);
        }

        public vdAttrib FindTagName(string tag)
        {
            return Items.FirstOrDefault(a => string.Equals(a.TagString, tag, StringComparison.OrdinalIgnoreCase));
        }
    }
}
