/*
 * Finds connection-point attributes of block inserts in a VectorDraw document near a world point,
 * then classifies them and parses their text. GetAttributeFromPt converts the point to pixels and
 * selects attributes inside a pick-size square through a reusable named selection. It returns the
 * first insert attribute whose insertion point lies within 0.2 of the point and whose tag starts
 * with "CPPT". The IsWireCADCPatPoint overloads build on it and on IsCP, which records the
 * accepted value in a shared static field readable through GetLastCP until ResetLastCP clears it.
 * Signal and connector comparisons read pipe-separated fields from attribute text.
 */
using System;
using System.Linq;
using VectorDraw.Geometry;
using System.Drawing;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using System.Runtime.CompilerServices;

namespace VisioConverter
{
    class ConnectionPointFunctions
    {
        #region textDefinitions
        /// <summary>
        /// Value of the last attribute IsCP accepted; shared by every caller and kept until
        /// ResetLastCP or the next match.
        /// </summary>
        private static String lastCP;
        #endregion
        
        /// <summary>
        /// ParseInfoFromAttribute reads the text as Name|Conn|SignalType, so the split index of
        /// each part differs from its order here.
        /// </summary>
        public enum ConnectionPointDataParts
        {
            Name,
            SignalType,
            Conn
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static vdAttrib GetAttributeFromPt(vdDocument VD, gPoint pt)
        {
            //sets selections of the current pick point
            vdSelection selAll = VD.Selections.FindName("WIRECADQSelectionAll");
            vdFilterObject flt_CPOnly = new vdFilterObject();
            flt_CPOnly.LayOuts.AddItem(VD.ActiveLayOut.Name.ToString());
            flt_CPOnly.Types.AddItem("Attrib");
            gPoint pixelPt;
            pixelPt = VD.World2PixelMatrix.Transform(pt);

            // The named selection is created on first use and reused afterwards; RemoveAll clears
            // the previous pick so only this call's results remain.
            if (selAll == null)
            {
                selAll = VD.Selections.Add("WIRECADQSelectionAll");
            }
            selAll.RemoveAll();
            gPoints pickArea = new gPoints();
            Int32 pickZone = VD.ActiveLayOut.Render.GlobalProperties.PickSize;

            // Example: pickZone 6 around pixel (100,50) gives corners (97,47) and (103,53); an odd
            // size such as 5 halves to 2 by integer division.
            Point p1 = new Point((int)pixelPt.x - (pickZone / 2),(int)pixelPt.y - (pickZone /2));
            Point p2 = new Point((int)pixelPt.x + (pickZone / 2),(int)pixelPt.y + (pickZone / 2));
            pickArea.Add(VD.ActiveLayOut.Render.Pixel2View(p1));
            pickArea.Add(VD.ActiveLayOut.Render.Pixel2View(p2));

            // Crossing mode also picks figures that only touch the square, and the filter then
            // keeps Attrib types on the active layout.
            selAll.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, pickArea);
            selAll.ApplyFilter(flt_CPOnly);
            
            //no attributes found
            if (selAll.Count == 0)
            {
                return null;
            }
            foreach (vdFigure fig in selAll)
            {
                vdInsert insert = fig as vdInsert;
                if (insert != null)
                {

                    //search CPpt attr only
                    foreach (vdAttrib att in insert.Attributes)
                    {
                        // Both nearness to the original world point and a case-sensitive "CPPT"
                        // tag prefix are required; the first match in selection order wins.
                        if (pt.AreEqual(att.InsertionPoint, 0.2) && att.TagString.StartsWith("CPPT"))
                            return att;

                    }//foreach attribute
                }//if insert!=null
            }//foreach block

            return null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCPIN(vdAttrib att)
        {
            if (String.IsNullOrEmpty(att.TagString)) { return false; }
            // Only the first four characters are checked, ignoring case, so "cpin" also counts as
            // an input. A shorter tag is not an input.
            if (att.TagString.ToUpper().StartsWith("CPIN"))
            {
                return true;
            }
            return false;
        }//isCPIN

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCPOut(vdAttrib att)
        {
            if (String.IsNullOrEmpty(att.TagString)) { return false; }
            // As with IsCPIN, only a case-insensitive four-character prefix is checked, so "CPOUT"
            // and "cpou" both match.
            if (att.TagString.ToUpper().StartsWith("CPOU"))
            {
                return true;
            }
            return false;
        }//IsCPOut

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCP(vdAttrib att)
        {
            if (String.IsNullOrEmpty(att.TagString)) { return false; }
            // Unlike the prefix checks, "CPPT" may appear anywhere in the tag, ignoring case, and
            // a match also overwrites lastCP.
            if (att.TagString.ToUpper().Contains("CPPT"))
            {
                lastCP = att.ValueString;
                return true;
            }
            return false;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsWireCADCPatPoint(vdDocument VD, gPoint pt)
        {
            // GetAttributeFromPt only returns tags starting with "CPPT", so IsCP accepts any
            // non-null result here and stores its value in lastCP.
            vdAttrib att = ConnectionPointFunctions.GetAttributeFromPt(VD, pt);

            if (att == null) { return false; }

            return ConnectionPointFunctions.IsCP(att);


        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String IsWireCADCPatPoint(vdDocument VD, gPoint pt, bool test)
        {

            // Returns the point's attribute value instead of a bool, or null when no connection
            // point is found.
            vdAttrib att = ConnectionPointFunctions.GetAttributeFromPt(VD, pt);

            if (att == null) { return null; }

            if (ConnectionPointFunctions.IsCP(att))
                return att.ValueString;
            return null;

        }


        public static string GetLastCP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastCP; }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetLastCP()
        {
            lastCP = null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSignalTypeMatching(vdAttrib att1, vdAttrib att2)
        {
            String data1 = ParseInfoFromAttribute(att1.TextString, ConnectionPointFunctions.ConnectionPointDataParts.SignalType);
            String data2 = ParseInfoFromAttribute(att2.TextString, ConnectionPointFunctions.ConnectionPointDataParts.SignalType);

            // String.Compare is case-sensitive here; two null parse results compare equal, so two
            // texts without "~" count as matching.
            if (String.Compare(data1, data2) == 0) { return true; }
            else { return false; }


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsConnectorTypeMatching(vdAttrib att1, vdAttrib att2)
        {
            String data1 = ParseInfoFromAttribute(att1.TextString, ConnectionPointFunctions.ConnectionPointDataParts.Conn);
            String data2 = ParseInfoFromAttribute(att2.TextString, ConnectionPointFunctions.ConnectionPointDataParts.Conn);

            if (String.Compare(data1, data2) == 0) { return true; }
            else { return false; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String ParseInfoFromAttribute(String value, ConnectionPointDataParts Which)
        {

            if (value == null) { return null; }
            // The "~" only decides whether parsing happens; the fields come from splitting on '|',
            // so text with fewer than three parts throws IndexOutOfRangeException for SignalType
            // or Conn.
            if (value.Contains("~") == false) { return null; }
            String ret = string.Empty;
            String[] parts;

            switch (Which)
            {

                case ConnectionPointDataParts.Name:
                    parts = value.Split('|');
                    ret = parts[0];
                    break;

                // Example: "A~1|DB9|RS232" gives Name "A~1", Conn "DB9" and SignalType "RS232".
                case ConnectionPointDataParts.SignalType:
                    parts = value.Split('|');
                    ret = parts[2];
                    break;

                case ConnectionPointDataParts.Conn:
                    parts = value.Split('|');
                    ret = parts[1];
                    break;
            }


            return ret;
        }
    }
}
