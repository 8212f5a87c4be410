/*
 * Turns block inserts and polylines of a VectorDraw document into system and cable records.
 * GetSystemFromInsert reads an insert's extended data to choose an entity type, then reads the
 * attribute tags that type uses through SafeGetAttributeValueFromTagString, which turns a failed
 * read into an empty string. GetCablesFromDrawingUnChecked walks the polylines of the Model layout
 * and resolves the ports at their end points through GetSrcDest, which is handed this Utilities
 * instance. It wraps each pair of ports in a CableObject through CreateCableObjectFromSD, while
 * CreateCableFromSD builds a flat Cables record from two ports. The named selections "My_Selector"
 * and "My_text_selector" stay in the document and are reused by later calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;

using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;

using AldaVio.ProjectFile.DAL;



namespace VisioConverter
{
    /// <summary>
    /// Has no fields, so its methods share state only through the document passed in and the
    /// ModMain settings they read.
    /// </summary>
    public class Utilities
    {
        #region Block & Attributes Methods


        /// <summary>
        /// Returns null when the insert carries no entity type in its extended data, otherwise a
        /// Systems whose fields come from attribute tags. Which tags are read depends on whether
        /// the close-set value marks a closed drawing and, if it does, on the entity type.
        /// </summary>
        public Systems GetSystemFromInsert(vdInsert ins, vdDocument VD)
        {
            Systems systemFromInsert = null;

            string locDelim = null;
            string slotDelim = null;

            // Both delimiters are read again on each call. The location delimiter is used further
            // down to split an elevation off the Location attribute.
            locDelim = ModMain.WCDisplay6.GetLocationStringDelim();
            slotDelim = ModMain.WCDisplay6.GetSlotDelim();

            systemFromInsert = new Systems();
            systemFromInsert.SetLocationDelimOnEntityOnly(locDelim);
            systemFromInsert.ElevationSlotDelimeter = slotDelim;
            systemFromInsert.EntityType = XDataFunctions.GetWCEntity_Type((ins));
            // Without an entity type the insert is not treated as a system. No attributes are read
            // and the caller gets null rather than an empty Systems.
            if (string.IsNullOrEmpty(systemFromInsert.EntityType))
            {
                return null;
            }
            systemFromInsert.AppID = XDataFunctions.GetWCCloseSet(ins);
            systemFromInsert.DBRef = XDataFunctions.GetWCDB_REF_1(ins);

            // Both sides are upper-cased, so "Closed_Drawing" or "CLOSED_DRAWING" also selects
            // this branch.
            if ((systemFromInsert.AppID.ToUpper()) == ("closed_drawing").ToUpper())
            {
                // SysName and Handle are set before the type checks, so an entity type that none
                // of the branches below matches still returns with a name and a handle.
                systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "SysName");
                systemFromInsert.Handle = ins.Handle.ToStringValue();

                if (!string.IsNullOrEmpty(XDataFunctions.GetWCEntity_Type((ins))))
                {
                    // These type matches are case-sensitive, unlike the "other" match further
                    // down, which lower-cases both sides.
                    if ((XDataFunctions.GetWCEntity_Type((ins))) == ("EQUIPMENT") || ((XDataFunctions.GetWCEntity_Type((ins))) == ("PANEL")))
                    {
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "Alias");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "MFR");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "LOCATION");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "EquipmentName");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "SYSNAME");
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }

                    else if ((XDataFunctions.GetWCEntity_Type((ins))) == ("CABLE"))
                    {
                        // Cables, terminators, power systems, power and other each use their own
                        // prefixed tag names for the same five fields.
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "CBL_ALIAS");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "CBL_MANUF");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "CBL_LOC");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "CABLENAME");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "CBL_NAME");
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }

                    else if ((XDataFunctions.GetWCEntity_Type((ins))) == ("TERMINATOR"))
                    {
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "TERM_ALIAS");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "TERM_MFR");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "TERM_LOC");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "TERMNAME");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "TERM_NAME");
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }
                    else if ((XDataFunctions.GetWCEntity_Type((ins))) == ("PWSYS"))
                    {
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "PS_ALIAS");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "PS_MFR");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "PS_LOC");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "PSNAME");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "PS_NAME");
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }

                    else if ((XDataFunctions.GetWCEntity_Type((ins))) == ("POWER"))
                    {
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "P_ALIAS");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "P_MFR");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "P_LOC");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "PNAME");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "P_NAME");
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }

                    else if ((XDataFunctions.GetWCEntity_Type((ins))).ToLower() == ("other".ToLower()))
                    {
                        systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "O_ALIAS");
                        systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "O_MFR");
                        systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "O_LOC");
                        systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "ONAME");
                        systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "O_NAME");

                        // When O_NAME holds "none" in any case, SYSNAME is used instead. If
                        // SYSNAME in turn holds "CABLENAME" in any case, the name becomes
                        // "UNKNOWN". For example O_NAME "NONE" with SYSNAME "CableName" gives
                        // "UNKNOWN".
                        if (systemFromInsert.Sysname.ToLower() == ("none".ToLower()))
                        {
                            systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, ("SYSNAME"));
                            if (systemFromInsert.Sysname.ToLower() == ("CABLENAME".ToLower()))
                            {
                                systemFromInsert.Sysname = ("UNKNOWN");
                            }
                        }
                        systemFromInsert.Handle = ins.Handle.ToStringValue();
                    }
                }
            }
            else
            {
                // Drawings not marked closed use the generic tag names for every entity type, and
                // they also read the old location and old system name.
                systemFromInsert.Alias = SafeGetAttributeValueFromTagString(ins, "Alias");
                systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "MFR");

                // If MFR is empty or exactly "n/a" (case-sensitive), the value from the MANUF tag
                // replaces it, even when MANUF is empty itself.
                if (String.IsNullOrEmpty(systemFromInsert.Manufacturer) || (systemFromInsert.Manufacturer == "n/a"))
                {
                    systemFromInsert.Manufacturer = SafeGetAttributeValueFromTagString(ins, "MANUF");
                }

                systemFromInsert.Location = SafeGetAttributeValueFromTagString(ins, "Location");
                systemFromInsert.OldLocation = SafeGetAttributeValueFromTagString(ins, "oLocation");
                systemFromInsert.OldSysName = SafeGetAttributeValueFromTagString(ins, "oSysName");
                systemFromInsert.EquipmentName = SafeGetAttributeValueFromTagString(ins, "EquipmentName");
                systemFromInsert.Sysname = SafeGetAttributeValueFromTagString(ins, "SysName");
                systemFromInsert.Handle = ins.Handle.ToStringValue();

                // The text after the last delimiter becomes the elevation and the rest stays as
                // the location. With a delimiter of "/", "BLDG/RM1/2" gives Location "BLDG/RM1"
                // and Elevation "2". A location without the delimiter keeps no elevation.
                if ((systemFromInsert.Location != null) && systemFromInsert.Location.Contains(locDelim))
                {
                    int i = systemFromInsert.Location.LastIndexOf(locDelim);
                    systemFromInsert.Elevation = systemFromInsert.Location.Substring(i + 1);
                    systemFromInsert.Location = systemFromInsert.Location.Substring(0, i);
                    // The old location read from oLocation loses its elevation the same way.
                    if ((systemFromInsert.OldLocation != null) && systemFromInsert.OldLocation.Contains(locDelim))
                        systemFromInsert.OldLocation = systemFromInsert.OldLocation.Substring(0, systemFromInsert.OldLocation.LastIndexOf(locDelim));
                    // The qualified old location is read only when the current location contained
                    // the delimiter.
                    systemFromInsert.OldQualifiedLocation = SafeGetAttributeValueFromTagString(ins, "ql_location");
                }
            }
            return systemFromInsert;
        }

        /// <summary>
        /// Looks the attribute up by tag and returns its value string. If FindTagName finds
        /// nothing, the dereference throws and the catch below turns that into an empty string.
        /// </summary>
        public string SafeGetAttributeValueFromTagString(vdInsert ins, string tag)
        {
            try
            {
                return ins.Attributes.FindTagName(tag).ValueString;
            }
            catch (Exception)
            {
                // Any exception while reading the tag, such as a missing attribute, returns an
                // empty string, so a caller gets no value, never an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns false without touching the insert when the tag or the value is null, and also
        /// when setting the value throws. Otherwise it passes on the result of SetAttribValue.
        /// </summary>
        public bool SafeSetAttributeValue(vdInsert ins, string tag, string value)
        {
            if (value == null) return false;
            if (tag == null) return false;
            try
            {
                return ins.SetAttribValue(tag, value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Collects cable objects from the polylines of the Model layout. A "cable" polyline yields
        /// one object for each XProperty that holds a valid vertex index pair. A "ClosedCable"
        /// polyline yields one object from its first and last vertex, numbered from text found near
        /// its start.
        /// </summary>
        public CableObjects GetCablesFromDrawingUnChecked(vdDocument VD)
        {
            CableObjects cables = new CableObjects();
            CableObject cableobject;

            gPoint iniPntStart, iniPntEnd;

            PortDescriptionInfo SRCPdi = null;
            PortDescriptionInfo DestPdi = null;
            vdPolyline tempPL = new vdPolyline();
            vdSelection cmpSelection = new vdSelection();

            vdFilterObject FilterObject = new vdFilterObject();

            vdLayout currentlayout = new vdLayout();
            vdSelection cableBubbleSelection = null;
            string CableNumber = null;
            string cableInfoText = null;
            DrawCableInfo dci = null;



            // The Model layout is made active and stays active after this method returns.
            currentlayout = VD.LayOuts.FindName("Model");
            VD.ActiveLayOut = currentlayout;
            FilterObject.Types.AddItem("VDraw.vdPolyline");
            // The named selection is reused if the document already has it, so repeated calls do
            // not add duplicates. FilterSelect then fills it with polylines only.
            cmpSelection = VD.Selections.FindName("My_Selector");

            if (cmpSelection == null)
            {

                cmpSelection = VD.Selections.Add("My_Selector");

            }

            cmpSelection.FilterSelect(FilterObject);


            for (int i = 0; i <= cmpSelection.Count - 1; i++)
            {
                if (cmpSelection[i].Deleted == false)
                {
                    // Each polyline starts with no cable number of its own.
                    CableNumber = null;

                    // Polylines without an entity type in their extended data are skipped
                    // entirely.
                    string cabType = XDataFunctions.GetWCEntity_Type(cmpSelection[i]);



                    if (!string.IsNullOrEmpty(cabType))
                    {

                        // Read for every typed polyline, but used only by the ClosedCable branch
                        // to decide how the cable number is found.
                        cableInfoText = XDataFunctions.GetWCDB_REF_4(cmpSelection[i]);



                        if (cabType.ToUpper() == "cable".ToUpper())
                        {

                            tempPL = ((vdPolyline)(cmpSelection[i]));

                            foreach (VectorDraw.Professional.vdObjects.vdXProperty xprop in tempPL.XProperties)
                            {


                                // Only XProperties whose names start with ModMain.XPropDelim
                                // describe cable segments. Each of them adds its own CableObject,
                                // so one polyline can give several cables.
                                if (xprop.Name.StartsWith(ModMain.XPropDelim))
                                {

                                    // The value is a "start|end" pair of vertex indices. For
                                    // example "0|3" takes vertex 0 as the source point and vertex
                                    // 3 as the destination point.
                                    string[] idx = xprop.PropValue.ToString().Split('|');
                                    int st = Convert.ToInt32(idx[0]);
                                    int nd = Convert.ToInt32(idx[1]);

                                    // A pair whose end index lies past the last vertex adds no
                                    // cable. With 4 vertices, "0|4" is skipped and "0|3" is kept.
                                    if (nd <= tempPL.VertexList.Count - 1)
                                    {
                                        iniPntStart = tempPL.VertexList[st].VertexPoint;
                                        iniPntEnd = tempPL.VertexList[nd].VertexPoint;

                                        // Source and destination ports are looked up separately at
                                        // the two points. The same Utilities instance is passed so
                                        // that the lookup can call back into these methods.
                                        SRCPdi = GetSrcDest.GetSRC(iniPntStart, VD, this);
                                        DestPdi = GetSrcDest.GetDest(iniPntEnd, VD, this);

                                        cableobject = CreateCableObjectFromSD(SRCPdi, DestPdi, tempPL);
                                        cables.AddItem(cableobject);

                                        // A cable polyline reads no number, so this is null.
                                        cableobject.CableNumber = CableNumber;

                                    }



                                }

                            }

                        }


                        else if (cabType.ToUpper() == "ClosedCable".ToUpper())
                        {


                            tempPL = ((vdPolyline)(cmpSelection[i]));
                            // A closed cable always runs from its first vertex to its last,
                            // whatever vertices lie in between.
                            iniPntStart = tempPL.VertexList[0].VertexPoint;
                            iniPntEnd = tempPL.VertexList[tempPL.VertexList.Count - 1].VertexPoint;


                            SRCPdi = GetSrcDest.GetSRC(iniPntStart, VD, this);
                            DestPdi = GetSrcDest.GetDest(iniPntEnd, VD, this);


                            cableobject = CreateCableObjectFromSD(SRCPdi, DestPdi, tempPL);




                            // A non-empty DB_REF_4 value is parsed into DrawCableInfo, and the
                            // cable number is taken from the bubble text at the start grip.
                            // Without it, text is searched near the polyline's end points instead.
                            if (!string.IsNullOrEmpty(cableInfoText))
                            {
                                vdPolyline temPl = ((vdPolyline)(cmpSelection[i]));

                                dci = new DrawCableInfo(cableInfoText);


                                cableBubbleSelection = DrawCableFunctions.GetCableBubbleTexts(VD,temPl,dci, GripsToInclude.StartGrip);

                                // Only the first selected item is used, and only if it is a
                                // vdText. Otherwise CableNumber stays null.
                                if (cableBubbleSelection.Count > 0)
                                {
                                    if ((cableBubbleSelection[0] != null) && (cableBubbleSelection[0] is vdText))
                                    {
                                        vdText txtBubble1 = (vdText)cableBubbleSelection[0];
                                        CableNumber = txtBubble1.TextString;

                                    }
                                }

                                cableBubbleSelection = DrawCableFunctions.GetCableBubbleTexts(VD, temPl, dci, GripsToInclude.EndGrip);
                                if (cableBubbleSelection.Count > 0)
                                {
                                    if ((cableBubbleSelection[0] != null) && (cableBubbleSelection[0] is vdText))
                                    {
                                        vdText txtBubble2 = (vdText)cableBubbleSelection[0];

                                    }
                                }
                            }
                            else
                            {
                                vdSelection txtSelector;
                                VectorDraw.Geometry.gPoints pts;

                                // The text selection is reused like the polyline selection and
                                // emptied before each search, so results of a previous polyline do
                                // not carry over.
                                txtSelector = VD.Selections.FindName("My_text_selector");

                                if (txtSelector == null)
                                {

                                    txtSelector = VD.Selections.Add("My_text_selector");

                                }
                                txtSelector.RemoveAll();
                                pts = new VectorDraw.Geometry.gPoints();
                                pts.RemoveAll();
                                vdPolyline end_temPl = ((vdPolyline)(cmpSelection[i]));

                                gPoint pt1, pt2;

                                pt1 = end_temPl.VertexList[0];
                                pt2 = end_temPl.VertexList[end_temPl.VertexList.Count - 1];
                                vdText dbText = null;



                                // The shared filter is switched from polylines to text here, and
                                // it keeps that setting for any later closed cable.
                                FilterObject.Types.RemoveAll();
                                FilterObject.Types.AddItem("VDraw.vdText");

                                if (pt1 != null)
                                {



                                    // The crossing window spans one unit in x and half a unit
                                    // upward from the vertex. A start vertex at (10, 20) gives the
                                    // corners (9.5, 20) and (10.5, 20.5), so any text crossing
                                    // that box can match.
                                    pts.Add(pt1.x - .5, pt1.y);
                                    pts.Add(pt1.x + .5, pt1.y + .5);


                                    txtSelector.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, pts);

                                    // Applying the text filter after the window select drops
                                    // everything that is not a vdText. The first remaining text
                                    // then gives the cable number.
                                    txtSelector.ApplyFilter(FilterObject);
                                    if (txtSelector.Count > 0)
                                    {
                                        if ((txtSelector[0] != null) && (txtSelector[0] is vdText))
                                        {
                                            dbText = (vdText)txtSelector[0];
                                            CableNumber = dbText.TextString;

                                        }
                                    }
                                }

                                dbText = null;
                                if (pt2 != null)
                                {

                                    txtSelector.RemoveAll();
                                    pts.RemoveAll();

                                    // The same window is built around the last vertex, but the
                                    // text found there is not stored on the cable.
                                    pts.Add(pt2.x - .5, pt2.y);
                                    pts.Add(pt2.x + .5, pt2.y + .5);


                                    txtSelector.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, pts);

                                    txtSelector.ApplyFilter(FilterObject);
                                    if (txtSelector.Count > 0)
                                    {
                                        if ((txtSelector[0] != null) && (txtSelector[0] is vdText))
                                        {
                                            dbText = (vdText)txtSelector[0];

                                        }
                                    }
                                }
                                else
                                {
                                    // This break leaves the loop over all polylines, not just this
                                    // branch. The current cable is then never added, and later
                                    // polylines are not processed.
                                    break;
                                }

                            }



                            // Holds the bubble or nearby text found at the start, or null when
                            // none was found.
                            cableobject.CableNumber = CableNumber;





                            cables.AddItem(cableobject);








                        }
                    }
                }
            }
            return cables;

        }

        /// <summary>
        /// Builds a flat Cables record between two ports for the drawing's sheet. A null port is
        /// replaced by one named "None", and a null drawing throws a NullReferenceException before
        /// anything is built.
        /// </summary>
        public Cables CreateCableFromSD(PortDescriptionInfo pdiSrc, PortDescriptionInfo pdiDst, vdDocument VD)
        {

            if (pdiSrc == null)
            {
                pdiSrc = new PortDescriptionInfo("None", "None", "None", null);
            }

            if (pdiDst == null)
            {
                pdiDst = new PortDescriptionInfo("None", "None", "None", null);
            }


            if (VD == null)
            {
                throw new System.NullReferenceException("The current Drawing is Null");
            }

            Cables cable = new Cables();
            cable.Available = false;
            cable.DestConn = pdiDst.Conn;
            // Location, elevation, system and alias fall back to "None" whenever a port has no
            // system attached, as the "None" ports built above always do.
            cable.DestLoc = pdiDst.Sys != null ? pdiDst.Sys.Location : "None";
            cable.DestEl = pdiDst.Sys != null ? pdiDst.Sys.Elevation : "None";
            cable.DestPin = pdiDst.Name;
            cable.DestSys = pdiDst.Sys != null ? pdiDst.Sys.Sysname : "None";
            cable.DSTAlias = pdiDst.Sys != null ? pdiDst.Sys.Alias : "None";
            // The signal type always comes from the source port, and the destination's type is
            // ignored.
            cable.SignalType = pdiSrc.Type;
            cable.SRCAlias = pdiSrc.Sys != null ? pdiSrc.Sys.Alias : "None";
            cable.SRCConn = pdiSrc.Conn;
            cable.SRCLoc = pdiSrc.Sys != null ? pdiSrc.Sys.Location : "None";
            cable.SRCEl = pdiSrc.Sys != null ? pdiSrc.Sys.Elevation : "None";
            cable.SRCPin = pdiSrc.Name;
            cable.SRCSys = pdiSrc.Sys != null ? pdiSrc.Sys.Sysname : "None";
            // Sheet holds only the file name of the drawing's path, without its directories.
            cable.Sheet = Path.GetFileName(VD.FileName);
            return cable;
        }

        /// <summary>
        /// Same "None" substitution for missing ports as CreateCableFromSD. The ports and the
        /// polyline are stored as given, and CableNumber is left for the caller to set.
        /// </summary>
        public CableObject CreateCableObjectFromSD(PortDescriptionInfo pdiSrc, PortDescriptionInfo pdiDst, vdPolyline pline)
        {

            if (pdiSrc == null)
            {
                pdiSrc = new PortDescriptionInfo("None", "None", "None", null);
            }

            if (pdiDst == null)
            {
                pdiDst = new PortDescriptionInfo("None", "None", "None", null);
            }

            CableObject cable = new CableObject();
            cable.pdiSrc = pdiSrc;
            cable.pdiDst = pdiDst;
            cable.PolyLine = pline;
            return cable;
        }
        #endregion
    }

    /// <summary>
    /// Holds a cable's two port descriptions, the polyline it was read from and its optional
    /// number. Every property is a plain field wrapper with no checks.
    /// </summary>
    public class CableObject
    {

        PortDescriptionInfo _pdiSrc;
        PortDescriptionInfo _pdiDst;
        vdPolyline _pline;
        string _cableNumber;

        public CableObject() { }

        public PortDescriptionInfo pdiSrc
        {
            get { return _pdiSrc; }
            set { _pdiSrc = value; }
        }
        public PortDescriptionInfo pdiDst
        {
            get { return _pdiDst; }
            set { _pdiDst = value; }
        }
        public vdPolyline PolyLine
        {
            get { return _pline; }
            set { _pline = value; }
        }
        public string CableNumber
        {
            get { return _cableNumber; }
            set { _cableNumber = value; }
        }
        

    }

}
