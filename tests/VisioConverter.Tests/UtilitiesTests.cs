/*
 * Checks Utilities, which turns VectorDraw device blocks and polylines into database records.
 * GetSystemFromInsert reads a block's tag set and attributes into a Systems record, choosing
 * attribute tag names from the WCClose value and, on closed drawings, from the entity type.
 * GetCablesFromDrawingUnChecked finds cable-stamped polylines in a document, ties their end
 * vertices to port attributes at the same positions, and takes a cable number from nearby text.
 * CreateCableFromSD and CreateCableObjectFromSD combine a source and a destination port
 * description into a Cables row or a CableObject, filling None for a missing side.
 */
using System;
using System.Linq;
using AldaVio.ProjectFile.DAL;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace VisioConverter.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so this Utilities object
        /// is not carried from one test to the next.
        /// </summary>
        readonly Utilities util = new Utilities();

        [Fact]
        public void BuildsASystemFromAnOpenDrawingsDeviceBlock()
        {
            vdDocument doc = new vdDocument();
            // Attributes are given as tag, value pairs. The open-drawing tag set reads SysName,
            // Alias, MFR or MANUF, Location, EquipmentName, oSysName, ql_location and oLocation.
            vdInsert ins = Drawing.AddDevice(doc, "EQUIPMENT", "open", 0, 0, "SysName", "CAM1", "Alias", "cam",
                "MFR", "n/a", "MANUF", "Acme", "Location", "ROOM1-A-3", "EquipmentName", "Camera", "oSysName", "OLD", "ql_location", "Q1",
                "oLocation", "ROOM0-B-2");

            Systems sys = util.GetSystemFromInsert(ins, doc);

            // EntityType and DBRef come from the tag set, and AppID is the WCClose value
            // upper-cased, so open becomes OPEN.
            Assert.Equal("EQUIPMENT", sys.EntityType);
            Assert.Equal("OPEN", sys.AppID);
            Assert.Equal("DB1", sys.DBRef);
            Assert.Equal("CAM1", sys.Sysname);
            Assert.Equal("cam", sys.Alias);
            // MFR holds n/a here, so Manufacturer falls back to the MANUF value Acme.
            Assert.Equal("Acme", sys.Manufacturer);
            Assert.Equal("Camera", sys.EquipmentName);
            Assert.Equal("OLD", sys.OldSysName);
            // Handle is the block's own handle as text, not an attribute value.
            Assert.Equal(ins.Handle.ToStringValue(), sys.Handle);
            // The elevation slot delimiter is reported as a dot, while the locations below are
            // split on hyphens.
            Assert.Equal(".", sys.ElevationSlotDelimeter);
            // The location splits at its last delimiter.
            Assert.Equal("ROOM1-A", sys.Location);
            Assert.Equal("3", sys.Elevation);
            // oLocation ROOM0-B-2 is split the same way, keeping ROOM0-B, while ql_location is
            // copied whole into OldQualifiedLocation.
            Assert.Equal("ROOM0-B", sys.OldLocation);
            Assert.Equal("Q1", sys.OldQualifiedLocation);
        }

        [Fact]
        public void OpenDrawingWithoutLocationDelimiterOrTags()
        {
            vdDocument doc = new vdDocument();
            vdInsert ins = Drawing.AddDevice(doc, "EQUIPMENT", "open", 0, 0, "Location", "ROOM2", "MANUF", "Sony");

            Systems sys = util.GetSystemFromInsert(ins, doc);

            Assert.Equal("ROOM2", sys.Location);
            // ROOM2 has no hyphen, so it stays whole and Elevation stays null rather than becoming
            // empty.
            Assert.Null(sys.Elevation);
            Assert.Equal("Sony", sys.Manufacturer);
            // A missing attribute reads as empty, so a missing MFR falls back to MANUF.
            Assert.Equal("", sys.OldLocation);
            Assert.Equal("", sys.Sysname);
            // A block without the tag set has no entity type and yields no Systems record at all.
            Assert.Null(util.GetSystemFromInsert(Drawing.AddDevice(doc, null, "open", 0, 0), doc));
        }

        [Theory]
        [InlineData("EQUIPMENT", "Alias", "MFR", "LOCATION", "EquipmentName", "SYSNAME")]
        [InlineData("CABLE", "CBL_ALIAS", "CBL_MANUF", "CBL_LOC", "CABLENAME", "CBL_NAME")]
        [InlineData("TERMINATOR", "TERM_ALIAS", "TERM_MFR", "TERM_LOC", "TERMNAME", "TERM_NAME")]
        [InlineData("PWSYS", "PS_ALIAS", "PS_MFR", "PS_LOC", "PSNAME", "PS_NAME")]
        [InlineData("POWER", "P_ALIAS", "P_MFR", "P_LOC", "PNAME", "P_NAME")]
        [InlineData("Other", "O_ALIAS", "O_MFR", "O_LOC", "ONAME", "O_NAME")]
        public void ClosedDrawingReadsEachEntityTypesTagSet(string type, string alias, string mfr, string loc, string name, string sysName)
        {
            vdDocument doc = new vdDocument();
            // Closed drawings read a separate set of tag names for each entity type, and each
            // InlineData row lists one type's tags in the order alias, manufacturer, location,
            // equipment name, system name.
            vdInsert ins = Drawing.AddDevice(doc, type, "Closed_Drawing", 0, 0,
                alias, "alias", mfr, "mfr", loc, "A-1", name, "equip", sysName, "sys");

            Systems sys = util.GetSystemFromInsert(ins, doc);

            Assert.Equal("alias", sys.Alias);
            Assert.Equal("mfr", sys.Manufacturer);
            Assert.Equal("A-1", sys.Location);
            // On a closed drawing the location A-1 is kept whole and Elevation stays null, unlike
            // the split done for open drawings.
            Assert.Null(sys.Elevation);
            Assert.Equal("equip", sys.EquipmentName);
            Assert.Equal("sys", sys.Sysname);
        }

        [Fact]
        public void ClosedDrawingOtherNamedNoneFallsBackToSysName()
        {
            vdDocument doc = new vdDocument();
            // The WCClose value is written in lower case here and still selects the closed-drawing
            // tag set.
            vdInsert named = Drawing.AddDevice(doc, "OTHER", "closed_drawing", 0, 0, "O_NAME", "None", "SYSNAME", "S9");
            vdInsert unnamed = Drawing.AddDevice(doc, "OTHER", "closed_drawing", 0, 0, "O_NAME", "none", "SYSNAME", "CableName");

            // An O_NAME of None defers to SYSNAME, so the Sysname is S9.
            Assert.Equal("S9", util.GetSystemFromInsert(named, doc).Sysname);
            // Here SYSNAME holds CableName, and the result is UNKNOWN instead of that value.
            Assert.Equal("UNKNOWN", util.GetSystemFromInsert(unnamed, doc).Sysname);
        }

        [Fact]
        public void ReadsAndWritesAttributesWithoutThrowing()
        {
            vdInsert ins = Drawing.AddDevice(new vdDocument(), null, null, 0, 0, "SysName", "CAM1");

            // Tag lookup ignores case. A missing tag or a null block gives an empty string instead
            // of throwing.
            Assert.Equal("CAM1", util.SafeGetAttributeValueFromTagString(ins, "sysname"));
            Assert.Equal("", util.SafeGetAttributeValueFromTagString(ins, "Missing"));
            Assert.Equal("", util.SafeGetAttributeValueFromTagString(null, "Tag"));

            // SafeSetAttributeValue reports success with true. A missing tag, a null value, a null
            // tag or a null block gives false.
            Assert.True(util.SafeSetAttributeValue(ins, "SysName", "CAM2"));
            Assert.Equal("CAM2", util.SafeGetAttributeValueFromTagString(ins, "SysName"));
            Assert.False(util.SafeSetAttributeValue(ins, "Missing", "x"));
            Assert.False(util.SafeSetAttributeValue(ins, "SysName", null));
            Assert.False(util.SafeSetAttributeValue(ins, null, "x"));
            Assert.False(util.SafeSetAttributeValue(null, "SysName", "x"));
            // None of the failed writes altered the attribute, which still holds CAM2.
            Assert.Equal("CAM2", util.SafeGetAttributeValueFromTagString(ins, "SysName"));
        }

        /// <summary>
        /// Two devices on an open drawing, CAM1 with a connection point at (10,0) and MIX1 with
        /// one at (90,0).
        /// </summary>
        static vdDocument TwoDevices()
        {
            vdDocument doc = new vdDocument();
            // CreateCableFromSD reports the last part of this path as the cable's sheet.
            doc.FileName = "/drawings/Sheet1.vdml";
            vdInsert cam = Drawing.AddDevice(doc, "EQUIPMENT", "open", 0, 0, "SysName", "CAM1", "Alias", "cam", "Location", "ROOM1-A-3");
            // A connection point attribute value reads as name|connector|signal type. Its
            // insertion point, (10,0), is where the cables below start.
            Drawing.AddAttribute(cam, "CPPT1", "Out~1|BNC|Video", 10, 0);
            vdInsert mix = Drawing.AddDevice(doc, "EQUIPMENT", "open", 100, 0, "SysName", "MIX1", "Alias", "mix", "Location", "ROOM2-B-1");
            Drawing.AddAttribute(mix, "CPPT1", "In~1|SDI|Audio", 90, 0);
            return doc;
        }

        [Fact]
        public void CollectsADrawingsCablesWithPortsSystemsAndNumbers()
        {
            vdDocument doc = TwoDevices();
            // The end vertices (10,0) and (90,0) sit on the two connection points, and the middle
            // vertex only bends the line.
            vdPolyline pline = Drawing.AddPolyline(doc, 10, 0, 50, 20, 90, 0);
            // The fifth argument lands in DB_REF_4 and carries the cable's settings text in the
            // DrawCableInfo Key:Value format.
            XDataFunctions.SetWCXD(pline, "ClosedCable", null, null, null, "ShowBubble:True;TxtLoc:Bubble;Width:4;Hoffset:1;Multiplier:1", null, null, null, null);
            // This text lies close to the start vertex and is taken as the cable number.
            Drawing.AddText(doc, "C-101", 12.8, -0.1);

            CableObject cable = util.GetCablesFromDrawingUnChecked(doc).Single();

            Assert.Same(pline, cable.PolyLine);
            Assert.Equal("C-101", cable.CableNumber);
            // The source port value Out~1|BNC|Video splits on the bars into Name, Conn and Type.
            // Sys is the Systems record of the block that owns the attribute.
            Assert.Equal("Out~1", cable.pdiSrc.Name);
            Assert.Equal("BNC", cable.pdiSrc.Conn);
            Assert.Equal("Video", cable.pdiSrc.Type);
            Assert.Equal("CAM1", cable.pdiSrc.Sys.Sysname);
            Assert.Equal("In~1", cable.pdiDst.Name);
            Assert.Equal("MIX1", cable.pdiDst.Sys.Sysname);
        }

        [Fact]
        public void ClosedCableWithoutSettingsTakesLooseTextAndSkipsDeleted()
        {
            vdDocument doc = TwoDevices();
            // This cable is flagged Deleted below and is left out of the result.
            vdPolyline deleted = Drawing.AddPolyline(doc, 10, 0, 90, 0);
            XDataFunctions.SetWCXD(deleted, "ClosedCable", null, null, null, null, null, null, null, null);
            deleted.Deleted = true;
            // This cable ends at (60,0), where no connection point lies.
            vdPolyline loose = Drawing.AddPolyline(doc, 10, 0, 60, 0);
            XDataFunctions.SetWCXD(loose, "ClosedCable", null, null, null, null, null, null, null, null);
            // C-7 lies near the start of the loose cable, and a closed cable without settings
            // still picks it up.
            Drawing.AddText(doc, "C-7", 9.8, 0.1);
            // An unstamped polyline is not a cable, even though it joins both ports.
            Drawing.AddPolyline(doc, 10, 0, 90, 0);
            vdPolyline unnumbered = Drawing.AddPolyline(doc, 50, 10, 60, 10);
            XDataFunctions.SetWCXD(unnumbered, "ClosedCable", null, null, null, null, null, null, null, null);

            CableObject[] cables = util.GetCablesFromDrawingUnChecked(doc).ToArray();
            // Two cables remain, in the order they were drawn.
            Assert.Equal(2, cables.Length);
            CableObject cable = cables[0];

            Assert.Same(loose, cable.PolyLine);
            Assert.Equal("C-7", cable.CableNumber);
            // A cable with no text near it takes no number from the one before.
            Assert.Same(unnumbered, cables[1].PolyLine);
            Assert.Null(cables[1].CableNumber);
            Assert.Equal("CAM1", cable.pdiSrc.Sys.Sysname);
            // The unattached end yields a port named None with no system.
            Assert.Equal("None", cable.pdiDst.Name);
            Assert.Null(cable.pdiDst.Sys);
        }

        [Fact]
        public void CablePolylineGivesACableForEachVertexRangeThatFits()
        {
            vdDocument doc = TwoDevices();
            vdPolyline pline = Drawing.AddPolyline(doc, 10, 0, 50, 0, 90, 0);
            XDataFunctions.SetWCXD(pline, "Cable", null, null, null, null, null, null, null, null);
            // On a Cable-type polyline, each SrcIndexDstIndex property holds a source and a
            // destination vertex index as src|dst. 0|2 runs from the first to the last of the
            // three vertices.
            DrawCableFunctions.SetXProps(doc, pline, "SrcIndexDstIndex1", "0|2");
            // 2|0 reverses the direction, so MIX1 becomes the source.
            DrawCableFunctions.SetXProps(doc, pline, "SrcIndexDstIndex2", "2|0");
            // Index 3 is past the last vertex, 2, so this range gives no cable.
            DrawCableFunctions.SetXProps(doc, pline, "SrcIndexDstIndex3", "0|3");

            CableObject[] cables = util.GetCablesFromDrawingUnChecked(doc).ToArray();

            Assert.Equal(2, cables.Length);
            Assert.Equal("CAM1", cables[0].pdiSrc.Sys.Sysname);
            Assert.Equal("MIX1", cables[0].pdiDst.Sys.Sysname);
            Assert.Equal("MIX1", cables[1].pdiSrc.Sys.Sysname);
            Assert.Equal("CAM1", cables[1].pdiDst.Sys.Sysname);
        }

        [Fact]
        public void MakesADatabaseCableRowFromTwoPorts()
        {
            vdDocument doc = TwoDevices();
            vdPolyline pline = Drawing.AddPolyline(doc, 10, 0, 90, 0);
            XDataFunctions.SetWCXD(pline, "ClosedCable", null, null, null, null, null, null, null, null);
            CableObject cable = util.GetCablesFromDrawingUnChecked(doc).Single();

            // The row takes each side's system, alias, location, elevation, pin and connector,
            // with location and elevation split as in GetSystemFromInsert.
            Cables row = util.CreateCableFromSD(cable.pdiSrc, cable.pdiDst, doc);

            // A newly made row is marked not Available.
            Assert.False(row.Available);
            // Sheet is the document's file name without its folder.
            Assert.Equal("Sheet1.vdml", row.Sheet);
            // SignalType comes from the source port only; the destination's Audio type is not
            // used.
            Assert.Equal("Video", row.SignalType);
            Assert.Equal("CAM1", row.SRCSys);
            Assert.Equal("cam", row.SRCAlias);
            Assert.Equal("ROOM1-A", row.SRCLoc);
            Assert.Equal("3", row.SRCEl);
            Assert.Equal("Out~1", row.SRCPin);
            Assert.Equal("BNC", row.SRCConn);
            Assert.Equal("MIX1", row.DestSys);
            Assert.Equal("mix", row.DSTAlias);
            Assert.Equal("ROOM2-B", row.DestLoc);
            Assert.Equal("1", row.DestEl);
            Assert.Equal("In~1", row.DestPin);
            Assert.Equal("SDI", row.DestConn);
        }

        [Fact]
        public void MissingPortsBecomeNoneAndANullDrawingThrows()
        {
            // With no source port, every source field and the signal type become None. The
            // destination keeps its own pin, but with no system its system name becomes None.
            Cables row = util.CreateCableFromSD(null, new PortDescriptionInfo("In~1", "SDI", "Audio", null), new vdDocument());
            Assert.Equal("None", row.SRCPin);
            Assert.Equal("None", row.SRCConn);
            Assert.Equal("None", row.SignalType);
            Assert.Equal("None", row.SRCSys);
            Assert.Equal("None", row.SRCLoc);
            Assert.Equal("None", row.SRCEl);
            Assert.Equal("None", row.SRCAlias);
            Assert.Equal("None", row.DestSys);
            Assert.Equal("In~1", row.DestPin);
            // A document without a file name gives a null Sheet.
            Assert.Null(row.Sheet);

            // CreateCableObjectFromSD fills missing ports with None values instead of leaving them
            // null.
            CableObject cable = util.CreateCableObjectFromSD(null, null, null);
            Assert.Equal("None", cable.pdiSrc.Type);
            Assert.Equal("None", cable.pdiDst.Conn);

            // A null document makes CreateCableFromSD throw NullReferenceException, even with both
            // ports missing.
            Assert.Throws<NullReferenceException>(() => util.CreateCableFromSD(null, null, null));
        }
    }
}
