using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace VisioConverter.Tests
{
    /// <summary>
    /// Builds drawings on the VectorDraw stand-in.
    /// </summary>
    static class Drawing
    {
        /// <summary>
        /// A device block stamped with the tag set (DB_REF_1 "DB1") and, where given, WCClose;
        /// its attributes, given as tag and value pairs, sit at its insertion point.
        /// </summary>
        public static vdInsert AddDevice(vdDocument doc, string entityType, string close, double x, double y, params string[] tagsAndValues)
        {
            vdInsert ins = new vdInsert();
            ins.InsertionPoint = new gPoint(x, y);
            doc.ActiveLayOut.Entities.AddItem(ins);
            if (entityType != null)
                XDataFunctions.SetWCXD(ins, entityType, "DB1", null, null, null, null, null, null, "1");
            if (close != null)
                ins.XProperties.Add("WCClose").PropValue = close;
            for (int i = 0; i < tagsAndValues.Length; i += 2)
                AddAttribute(ins, tagsAndValues[i], tagsAndValues[i + 1], x, y);
            return ins;
        }

        public static vdAttrib AddAttribute(vdInsert ins, string tag, string value, double x, double y)
        {
            vdAttrib att = new vdAttrib();
            att.TagString = tag;
            att.ValueString = value;
            att.InsertionPoint = new gPoint(x, y);
            ins.Attributes.AddItem(att);
            return att;
        }

        /// <summary>
        /// A polyline through the points given as x, y pairs.
        /// </summary>
        public static vdPolyline AddPolyline(vdDocument doc, params double[] xy)
        {
            vdPolyline pline = new vdPolyline();
            for (int i = 0; i < xy.Length; i += 2)
                pline.VertexList.Add(new Vertex(xy[i], xy[i + 1]));
            doc.ActiveLayOut.Entities.AddItem(pline);
            return pline;
        }

        public static vdText AddText(vdDocument doc, string text, double x, double y)
        {
            vdText t = new vdText();
            t.TextString = text;
            t.Height = 0.2;
            t.InsertionPoint = new gPoint(x, y);
            doc.ActiveLayOut.Entities.AddItem(t);
            return t;
        }
    }
}
