/*
 * Builds a drawing in memory with two equipment inserts, one closed-cable polyline between them
 * and a cable-number text, then prints each cable that Utilities reads from it, with its source
 * and destination rows. Main adds the devices through AddDevice, which tags each insert and hangs
 * its attributes on it through AddAttribute. The cable's end vertices are put exactly on the
 * devices' CPPT1 attribute points, so each end can be matched to a port by position.
 */
using System;
using AldaVio.ProjectFile.DAL;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VisioConverter;

namespace CableList
{
    /// <summary>
    /// Builds a small drawing on the VectorDraw stand-in, two devices joined by one cable, and
    /// lists its cables as the library reads them.
    /// </summary>
    class Program
    {
        static void Main()
        {
            vdDocument doc = new vdDocument();
            doc.FileName = "Studio.vdml";

            // The location uses "-", the delimiter WCDisplay gives. The port value is
            // Name|Conn|SignalType, and its name part needs a "~": the tests expect "A1" to give
            // no name.
            AddDevice(doc, new gPoint(0, 0), "CAM1", "Camera 1", "ROOM1-A-3", new gPoint(10, 0), "Out~1|BNC|Video");
            AddDevice(doc, new gPoint(100, 0), "MIX1", "Vision Mixer", "ROOM2-B-1", new gPoint(90, 0), "In~1|BNC|Video");

            // The cable's drawing settings put its number in a bubble beside the start point.
            vdPolyline cable = new vdPolyline();
            cable.VertexList.Add(new Vertex(10, 0));
            cable.VertexList.Add(new Vertex(90, 0));
            doc.ActiveLayOut.Entities.AddItem(cable);
            XDataFunctions.SetWCXD(cable, "ClosedCable", null, null, null,
                "ShowBubble:True;TxtLoc:Bubble;Width:4;Hoffset:1;Multiplier:1", null, null, null, "1");
            DrawCableInfo settings = new DrawCableInfo(XDataFunctions.GetWCDB_REF_4(cable));
            vdText number = new vdText();
            number.TextString = "C-101";
            number.Height = 0.2;
            // 10 + 1 + 4/2 - 0.5 = 12.5. At Height 0.2 the five characters make a bounding box
            // from 12.5 to 13.5, so the text is centred 3 units in from the start, where these
            // settings put the bubble.
            number.InsertionPoint = new gPoint(10 + settings.Hoffset + settings.Width / 2 - 0.5, -0.1);
            doc.ActiveLayOut.Entities.AddItem(number);

            Utilities util = new Utilities();
            foreach (CableObject c in util.GetCablesFromDrawingUnChecked(doc))
            {
                Cables row = util.CreateCableFromSD(c.pdiSrc, c.pdiDst, doc);
                Console.WriteLine("Cable {0} on sheet {1}, signal {2}", c.CableNumber, row.Sheet, row.SignalType);
                Console.WriteLine("  from {0} at {1}, elevation {2}: pin {3}, {4}", row.SRCSys, row.SRCLoc, row.SRCEl, row.SRCPin, row.SRCConn);
                Console.WriteLine("  to   {0} at {1}, elevation {2}: pin {3}, {4}", row.DestSys, row.DestLoc, row.DestEl, row.DestPin, row.DestConn);
            }
        }

        static void AddDevice(vdDocument doc, gPoint at, string sysName, string equipment, string location, gPoint cpAt, string cpValue)
        {
            vdInsert device = new vdInsert();
            device.InsertionPoint = at;
            doc.ActiveLayOut.Entities.AddItem(device);
            XDataFunctions.SetWCXD(device, "EQUIPMENT", null, null, null, null, null, null, null, "1");
            device.XProperties.Add("WCClose").PropValue = "open";

            AddAttribute(device, "SysName", sysName, at);
            AddAttribute(device, "Alias", sysName.ToLower(), at);
            AddAttribute(device, "MFR", "Acme", at);
            AddAttribute(device, "Location", location, at);
            AddAttribute(device, "EquipmentName", equipment, at);
            AddAttribute(device, "CPPT1", cpValue, cpAt);
        }

        /// <summary>
        /// Only the attribute's owning insert gets it; nothing is added to the layout here.
        /// </summary>
        static void AddAttribute(vdInsert device, string tag, string value, gPoint at)
        {
            vdAttrib att = new vdAttrib();
            att.TagString = tag;
            att.ValueString = value;
            att.InsertionPoint = at;
            // AddItem sets the attribute's Owner to this insert, which GetPortAt uses to find the
            // port's system.
            device.Attributes.AddItem(att);
        }
    }
}
