/*
 * Finds the vdText labels that sit next to the ends of cable polylines in a VectorDraw document,
 * and answers a few geometric and index questions about those cables. GetCableBubbleTexts picks a
 * pair of end vertices for each cable, either the first and last vertices or indices read from
 * "ToolTip" extended properties and DrawCableInfo. It passes that pair to GetTextAt and, when
 * auxiliary text is shown, repeats the window search using AuxTextLocation. Each search builds a
 * small rectangle around a vertex, selects by crossing window, filters to vdText and copies the
 * first hit into a result selection. Both selections are named members of VD.Selections that are
 * found or created and then cleared on each call, so a returned selection is emptied and refilled
 * by the next call. The side tests compare horizontal distances to bounding box edges, SetXProps
 * attaches named string properties to a polyline, and GetOppositeIndex maps one end index to the
 * other through paired index properties.
 */
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using System.Runtime.CompilerServices;
using VectorDraw.Professional.vdObjects;
using System.Collections.Generic;

namespace VisioConverter
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using VectorDraw.Geometry;
    using VectorDraw.Render;
    using VectorDraw.Serialize;
    using Environment = System.Environment;
    using PointOnSide = VisioConverter.DrawCableInfo.PointOnSide;


    /// <summary>
    /// Most members are static and work only on their arguments; GetOppositeIndex is an instance
    /// method but likewise reads nothing except its polyline and index.
    /// </summary>
    public class DrawCableFunctions

    {
        public Boolean DrawTexts { get; set; }

        /// <summary>
        /// Decides which vertical edge of the figure's bounding box lies nearer to the point,
        /// measuring only along x. For a box spanning x 0 to 10, a point at x 3 gives distances 3
        /// and 7 and so LefthandSide. A point at x 5 ties at 5 and 5 and falls to RighthandSide,
        /// because the test uses strict less-than. Points outside the box still work: x -2 gives 2
        /// and 12, so left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointOnSide PointHandSide(vdFigure Fig, gPoint PtToCheck)
        {
            Box box = Fig.BoundingBox;
            // Each comparison point copies the tested point's own y, so Distance2D reduces to the
            // absolute x difference and the box's vertical extent plays no part.
            double DistToLeft = PtToCheck.Distance2D(new gPoint(box.UpperLeft.x, PtToCheck.y));
            double DistToRight = PtToCheck.Distance2D(new gPoint(box.LowerRight.x, PtToCheck.y));
            if (DistToLeft < DistToRight)
            {
                return PointOnSide.LefthandSide;
            }
            else
            {
                return PointOnSide.RighthandSide;
            }
        }

        /// <summary>
        /// Applies the same nearer-edge test to an insert's own insertion point against the
        /// insert's bounding box, telling whether the block's base point is nearer its left or
        /// right edge; equal distances again yield RighthandSide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointOnSide InsertBasePointSide(vdInsert ins)
        {
            Box box = ins.BoundingBox;
            double DistToLeft = ins.InsertionPoint.Distance2D(new gPoint(box.UpperLeft.x, ins.InsertionPoint.y));
            double DistToRight = ins.InsertionPoint.Distance2D(new gPoint(box.LowerRight.x, ins.InsertionPoint.y));
            if (DistToLeft < DistToRight)
            {
                return PointOnSide.LefthandSide;
            }
            else
            {
                return PointOnSide.RighthandSide;
            }
        }
        /// <summary>
        /// Creates a new extended property bound to VD, gives it the name and value with no
        /// transformation type, appends it to the polyline's property collection and returns it so
        /// the caller can change it further.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static vdXProperty SetXProps(vdDocument VD, vdPolyline pline, string name, string value)
        {
            vdXProperty xprop0 = new vdXProperty();//You can use AddXProperty of the vdFigure.
            xprop0.SetUnRegisterDocument(VD);
            xprop0.TransformID = vdXProperty.TransformationType.None;
            xprop0.Name = name;
            xprop0.PropValue = value;
            pline.XProperties.AddItem(xprop0);
            return (xprop0);
        }


        /// <summary>
        /// The end text returned will be different based on the database entry mode of the xml used to create the cable. If manual is selected, 
        /// the end indices used are those in the xml. If not, then the endpoint used to create the database cable will come from the hyperlink
        /// of the polyline.
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static vdSelection GetCableBubbleTexts(vdDocument VD, vdPolyline pline, DrawCableInfo cbi, GripsToInclude gripsToInclude)
        {
            // Both scratch selections are looked up by fixed names and created on first use, so
            // they persist in the document and are shared by every call. Clearing selRet here
            // means a selection returned earlier by this method is emptied when it runs again; a
            // caller that needs to keep earlier results has to copy them first.
            vdSelection selWork = VD.Selections.FindName("GetCableBubbleTexts");
            if (selWork == null)
            {
                selWork = VD.Selections.Add("GetCableBubbleTexts");
            }
            selWork.RemoveAll();
            vdSelection selRet = VD.Selections.FindName("GetCableBubbleTextsReturn"); //This will be a selection we subsequently return
            if (selRet == null)
            {
                selRet = VD.Selections.Add("GetCableBubbleTextsReturn");
            }
            selRet.RemoveAll();


            // The filter keeps only vdText entities, so after ApplyFilter a window that crossed
            // other entity types holds only text.
            vdFilterObject fil = new vdFilterObject();

            fil.Types.AddItem("vdText");

            // A vertex left null means that end of the cable is not searched; EndPoints collects
            // vertex indices already claimed across all tooltips so that repeated ends can be
            // skipped.
            Vertex srcVert = null;
            Vertex dstVert = null;
            gPoints searchWindow = new gPoints();
            List<int> EndPoints = new List<int>();
            vdText t1 = null;

            //If it's one of our original draw cables, then we'll take the 1st and last vertices to be the ones we want
            if (pline.XProperties.Count == 9)
            {
                // With exactly nine extended properties the tooltip scan is skipped entirely: the
                // first and last vertices are searched with CableTextLocation and the method
                // returns at once, ignoring gripsToInclude and never searching for auxiliary text.
                srcVert = pline.VertexList[0];
                dstVert = pline.VertexList[pline.VertexList.Count - 1];
                t1 = GetTextAt(VD, cbi, selWork, selRet, fil, srcVert, dstVert, searchWindow, t1);
                return selRet;
            }

            //If it's loaded in from a VDX, then we'll have more xprops to deal with. Should be a tooltip for each endpoint.
            foreach (vdXProperty xprop in pline.XProperties)
            {
                // Both vertices and the work selection are reset for each property, so a vertex
                // chosen for an earlier tooltip is not searched again under a later one.
                srcVert = null;
                dstVert = null;
                selWork.RemoveAll();
                // Only properties whose names start with "ToolTip" take part; a polyline with none
                // returns an empty selection. Convert.ToInt32 throws FormatException if a part is
                // not numeric text.
                if (xprop.Name.StartsWith("ToolTip"))
                {
                    String[] tt = xprop.PropValue.ToString().Split('|');
                    //The tooltips for the endpoints are stored in the xml as strings of the form a|b, where
                    //a is the index for the source grip in this polyline, b is the index for the destination
                    //grip in the polyline.
                    if (gripsToInclude == GripsToInclude.StartGrip || gripsToInclude == GripsToInclude.Both)
                    {
                        // For OneToMany, ManyToOne and ManyToMany the source comes from cbi or
                        // from the tooltip and is recorded even if it was recorded before; every
                        // other relationship goes through the duplicate check further down
                        // instead.
                        if (cbi.CableRelationship == DrawCableInfo.CableRelationships.OneToMany || cbi.CableRelationship == DrawCableInfo.CableRelationships.ManyToOne ||
                            cbi.CableRelationship == DrawCableInfo.CableRelationships.ManyToMany)
                        {
                            if (cbi.DatabaseEntryMode == DrawCableInfo.DatabaseEntryModes.Manual)
                            {

                                // The index is recorded even when it is past the last vertex; in
                                // that case srcVert stays null and no source search happens. With
                                // 4 vertices, SrcYPointIndex 3 selects the last vertex while 4
                                // selects nothing.
                                EndPoints.Add(cbi.SrcYPointIndex);
                                if (cbi.SrcYPointIndex <= pline.VertexList.Count - 1)
                                {
                                    srcVert = pline.VertexList[cbi.SrcYPointIndex];
                                }
                            }
                            else
                            {
                                EndPoints.Add(Convert.ToInt32(tt[0]));
                                // When the tooltip's source index is past the last vertex, vertex
                                // 0 is used instead. For example, with 5 vertices an index of 5
                                // falls back to vertex 0.
                                if (pline.VertexList.Count - 1 >= Convert.ToInt32(tt[0]))
                                {
                                    srcVert = pline.VertexList[Convert.ToInt32(tt[0])];
                                }
                                else
                                {
                                    srcVert = pline.VertexList[0];
                                }
                            }
                        }

                        else
                        {
                            // The duplicate test looks at the destination index tt[1] but records
                            // and uses the source index tt[0]. With both grips requested, tooltip
                            // "0|5" records 0 and then 5. A later tooltip "5|0" then finds 0
                            // already recorded at both the start check and the end check, so it
                            // searches neither end.
                            if (tt.Length == 2)
                            {
                                if (!EndPoints.Contains(Convert.ToInt32(tt[1])))
                                {
                                    EndPoints.Add(Convert.ToInt32(tt[0]));
                                    srcVert = pline.VertexList[Convert.ToInt32(tt[0])];
                                    //Cable didn't previously exist, so we only want to add unique endings for ConnectedCables and old connected cables
                                }
                            }
                            else //we should always have a tooltip that refers to the opposite end of the cable, but just in case...
                            {
                                // A single-part tooltip falls back to vertex 0 as the source, but
                                // only while index 0 has not yet been recorded.
                                if (!EndPoints.Contains(0))
                                {
                                    EndPoints.Add(0);
                                    srcVert = pline.VertexList[0];
                                }
                            }
                        }
                    }
                    // Everything after this, including both text searches, runs only for tooltips
                    // with at least two parts, so tt[1] is always present below.
                    if (!(tt.Length == 1))
                    {
                        if (gripsToInclude == GripsToInclude.EndGrip || gripsToInclude == GripsToInclude.Both)
                        {
                            if (cbi.CableRelationship == DrawCableInfo.CableRelationships.OneToMany || cbi.CableRelationship == DrawCableInfo.CableRelationships.ManyToOne ||
                            cbi.CableRelationship == DrawCableInfo.CableRelationships.ManyToMany)
                            {
                                if (cbi.DatabaseEntryMode == DrawCableInfo.DatabaseEntryModes.Manual)
                                {
                                    // Destination indices, whether from cbi or from the tooltip,
                                    // have no fallback to vertex 0: past the last vertex dstVert
                                    // stays null and only the source end is searched.
                                    EndPoints.Add(cbi.DestYPointIndex);
                                    if (cbi.DestYPointIndex <= pline.VertexList.Count - 1)
                                    {
                                        dstVert = pline.VertexList[cbi.DestYPointIndex];
                                    }
                                }
                                else
                                {
                                    EndPoints.Add(Convert.ToInt32(tt[1]));
                                    if (Convert.ToInt32(tt[1]) <= pline.VertexList.Count - 1)
                                    {
                                        dstVert = pline.VertexList[Convert.ToInt32(tt[1])];
                                    }
                                }
                            }
                            else if (!EndPoints.Contains(Convert.ToInt32(tt[1])))
                            {
                                EndPoints.Add(Convert.ToInt32(tt[1]));
                                if (Convert.ToInt32(tt[1]) <= pline.VertexList.Count - 1)
                                {
                                    dstVert = pline.VertexList[Convert.ToInt32(tt[1])];
                                    //Cable didn't previously exist, so we only want to add unique endings for ConnectedCables and old connected cables
                                }
                            }
                        }
                        // Searches for the main labels at whichever ends were chosen, using
                        // CableTextLocation; GetTextAt skips any end that is still null.
                        t1 = GetTextAt(VD, cbi, selWork, selRet, fil, srcVert, dstVert, searchWindow, t1);
                        // Auxiliary labels are found with the same window shapes as in GetTextAt
                        // but placed by AuxTextLocation, and they go into the same selRet, so the
                        // result can mix main and auxiliary texts, at most one per window.
                        if (cbi.DisplayAuxText)
                        {
                            switch (cbi.AuxTextLocation)
                            {
                                case DrawCableInfo.CableTextLocations.Over:
                                    selWork.RemoveAll();
                                    searchWindow.RemoveAll();
                                    if (srcVert != null)
                                    {
                                        // The Over window is 1 unit wide and 0.5 tall, with its
                                        // lower edge on the vertex: for a vertex at (10, 4) the
                                        // corners are (9.5, 4) and (10.5, 4.5). Crossing mode
                                        // picks up texts that lie inside the rectangle or cut
                                        // through it.
                                        searchWindow.Add(srcVert.x - 0.5, srcVert.y, 0.0);
                                        searchWindow.Add(srcVert.x + 0.5, srcVert.y + 0.5, 0.0);
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        RenderSearchWindow(searchWindow, VD);
                                        selWork.ApplyFilter(fil);
                                        if (selWork.Count > 0)
                                        {
                                            // Only the first entity left after filtering is taken,
                                            // so when several texts fall in one window the rest
                                            // are ignored.
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }

                                    // Clearing t1 before the destination search means a miss at
                                    // the destination leaves t1 null rather than still holding the
                                    // source text.
                                    t1 = null;

                                    if (dstVert != null)
                                    {
                                        selWork.RemoveAll();
                                        searchWindow.RemoveAll();
                                        searchWindow.Add(dstVert.x - 0.5, dstVert.y, 0.0);
                                        searchWindow.Add(dstVert.x + 0.5, dstVert.y + 0.5, 0.0);
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        RenderSearchWindow(searchWindow, VD);
                                        selWork.ApplyFilter(fil);
                                        if (selWork.Count > 0)
                                        {
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }
                                    break;
                                case DrawCableInfo.CableTextLocations.Under:
                                    selWork.RemoveAll();
                                    searchWindow.RemoveAll();
                                    if (srcVert != null)
                                    {
                                        // Under mirrors Over below the vertex: for (10, 4) the
                                        // corners are (9.5, 3.5) and (10.5, 4), so the vertex's
                                        // own y is the shared boundary of the two windows.
                                        searchWindow.Add(srcVert.x - 0.5, srcVert.y - 0.5, 0.0);
                                        searchWindow.Add(srcVert.x + 0.5, srcVert.y, 0.0);
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        RenderSearchWindow(searchWindow, VD);
                                        selWork.ApplyFilter(fil);
                                        if (selWork.Count > 0)
                                        {
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }

                                    t1 = null;

                                    if (dstVert != null)
                                    {
                                        selWork.RemoveAll();
                                        searchWindow.RemoveAll();
                                        searchWindow.Add(dstVert.x - 0.5, dstVert.y - 0.5, 0.0);
                                        searchWindow.Add(dstVert.x + 0.5, dstVert.y, 0.0);
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        RenderSearchWindow(searchWindow, VD);
                                        selWork.ApplyFilter(fil);
                                        if (selWork.Count > 0)
                                        {
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }
                                    break;
                                case DrawCableInfo.CableTextLocations.Bubble:
                                    selWork.RemoveAll();
                                    searchWindow.RemoveAll();
                                    if (srcVert != null)
                                    {
                                        // The Bubble window is centred Multiplier × (Hoffset +
                                        // Width / 2) along x from the source vertex, and is 1 unit
                                        // wide and 0.4 tall. With Multiplier 1, Hoffset 2 and
                                        // Width 3 the offset is 3.5, so a source at (10, 4)
                                        // searches (13, 3.8) to (14, 4.2). A negative Multiplier
                                        // moves the window to the other side.
                                        searchWindow.Add(srcVert.x + cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) - 0.5, srcVert.y - .2, 0.0);

                                        searchWindow.Add(srcVert.x + cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) + 0.5, srcVert.y + .2, 0.0);

                                        selWork.RemoveAll();
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        selWork.ApplyFilter(fil);
                                        RenderSearchWindow(searchWindow, VD);
                                        if (selWork.Count > 0)
                                        {
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }
                                    selWork.RemoveAll();
                                    searchWindow.RemoveAll();

                                    if (dstVert != null)
                                    {
                                        // The destination window is shifted by the same amount in
                                        // the opposite direction: with the figures above and a
                                        // destination at (20, 4) it spans (16, 3.8) to (17, 4.2).
                                        searchWindow.Add(dstVert.x - cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) - 0.5, dstVert.y - .2, 0.0);
                                        searchWindow.Add(dstVert.x - cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) + 0.5, dstVert.y + .2, 0.0);
                                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                                        RenderSearchWindow(searchWindow, VD);

                                        selWork.ApplyFilter(fil);
                                        if (selWork.Count > 0)
                                        {
                                            if (selWork[0] is vdText)
                                            {
                                                t1 = (vdText)selWork[0];
                                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                                            }
                                        }
                                    }
                                    break;


                            }
                        }
                    }
                }

            }
            // When no ToolTip property has at least two parts, nothing is added and an empty
            // selection is returned.
            return (selRet);
        }
        /// <summary>
        /// Runs one window search per non-null end according to cbi.CableTextLocation, adding at
        /// most one vdText per end to selRet. selWork and searchWindow are scratch objects whose
        /// contents are replaced. The value returned is the destination text: for Over and Under it
        /// is null when the destination yields none, while Bubble then keeps the source text or the
        /// incoming t1. A location with no matching case adds nothing and returns t1 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static vdText GetTextAt(vdDocument VD, DrawCableInfo cbi, vdSelection selWork, vdSelection selRet, VectorDraw.Professional.vdObjects.vdFilterObject fil, Vertex srcVert, Vertex dstVert, gPoints searchWindow, vdText t1)
        {
            // The window shapes match those used for auxiliary text in GetCableBubbleTexts; only
            // the setting that chooses among them differs.
            switch (cbi.CableTextLocation)
            {
                case DrawCableInfo.CableTextLocations.Over:
                    selWork.RemoveAll();
                    searchWindow.RemoveAll();
                    if (srcVert != null)
                    {
                        searchWindow.Add(srcVert.x - 0.5, srcVert.y, 0.0);
                        searchWindow.Add(srcVert.x + 0.5, srcVert.y + 0.5, 0.0);
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        RenderSearchWindow(searchWindow, VD);
                        selWork.ApplyFilter(fil);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }

                    t1 = null;

                    if (dstVert != null)
                    {
                        selWork.RemoveAll();
                        searchWindow.RemoveAll();
                        searchWindow.Add(dstVert.x - 0.5, dstVert.y, 0.0);
                        searchWindow.Add(dstVert.x + 0.5, dstVert.y + 0.5, 0.0);
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        RenderSearchWindow(searchWindow, VD);
                        selWork.ApplyFilter(fil);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }
                    break;
                case DrawCableInfo.CableTextLocations.Under:
                    selWork.RemoveAll();
                    searchWindow.RemoveAll();
                    if (srcVert != null)
                    {
                        searchWindow.Add(srcVert.x - 0.5, srcVert.y - 0.5, 0.0);
                        searchWindow.Add(srcVert.x + 0.5, srcVert.y, 0.0);
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        RenderSearchWindow(searchWindow, VD);
                        selWork.ApplyFilter(fil);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }

                    t1 = null;

                    if (dstVert != null)
                    {
                        selWork.RemoveAll();
                        searchWindow.RemoveAll();
                        searchWindow.Add(dstVert.x - 0.5, dstVert.y - 0.5, 0.0);
                        searchWindow.Add(dstVert.x + 0.5, dstVert.y, 0.0);
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        RenderSearchWindow(searchWindow, VD);
                        selWork.ApplyFilter(fil);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }
                    break;
                case DrawCableInfo.CableTextLocations.Bubble:
                    selWork.RemoveAll();
                    searchWindow.RemoveAll();
                    if (srcVert != null)
                    {
                        searchWindow.Add(srcVert.x + cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) - 0.5, srcVert.y - .2, 0.0);

                        searchWindow.Add(srcVert.x + cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) + 0.5, srcVert.y + .2, 0.0);

                        selWork.RemoveAll();
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        selWork.ApplyFilter(fil);
                        RenderSearchWindow(searchWindow, VD);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }
                    // Bubble does not reset t1 between the two ends, unlike Over and Under, which
                    // is why the source text can still be returned when the destination search
                    // finds nothing.
                    selWork.RemoveAll();
                    searchWindow.RemoveAll();

                    if (dstVert != null)
                    {
                        searchWindow.Add(dstVert.x - cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) - 0.5, dstVert.y - .2, 0.0);
                        searchWindow.Add(dstVert.x - cbi.Multiplier * (cbi.Hoffset + cbi.Width / 2) + 0.5, dstVert.y + .2, 0.0);
                        selWork.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, searchWindow);
                        RenderSearchWindow(searchWindow, VD);

                        selWork.ApplyFilter(fil);
                        if (selWork.Count > 0)
                        {
                            if (selWork[0] is vdText)
                            {
                                t1 = (vdText)selWork[0];
                                selRet.AddItem(t1, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }
                    break;


            }
            return t1;




        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RenderSearchWindow(gPoints window, vdDocument VD)
        {
            return;
        }


        /// <summary>
        /// Looks up the index at the other end of a cable from one end index, using extended
        /// properties whose names start with SrcIndexDstIndex or DstIndexSrcIndex and whose values
        /// are "a|b" strings. Properties are scanned in collection order and the first match wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetOppositeIndex(vdPolyline pline, ref int index)
        {
            foreach (vdXProperty xprop in pline.XProperties)
            {

                if (xprop.Name.StartsWith("SrcIndexDstIndex"))
                {
                    String[] tt = xprop.PropValue.ToString().Split('|');
                    // A source match returns the second part and leaves index unchanged: with a
                    // SrcIndexDstIndex value "2|7", index 2 gives 7.
                    if (Convert.ToInt32(tt[0]) == index && tt.Length != 1) //Found the source end, now find the destination.
                    {

                        return (Convert.ToInt32(tt[1]));
                    }
                }
            }
            // This pass runs only when no source-keyed property matched. With a DstIndexSrcIndex
            // value "3|7", index 7 gives 3 and index becomes 3.
            foreach (vdXProperty xprop in pline.XProperties) //Maybe we passed in the destination index
            {

                if (xprop.Name.StartsWith("DstIndexSrcIndex"))
                {
                    String[] tt = xprop.PropValue.ToString().Split('|');
                    // The second pass matches against the second part of DstIndexSrcIndex. On a
                    // match both the ref parameter and the value returned receive tt[0].
                    if (tt.Length != 1 && Convert.ToInt32(tt[1]) == index) //Found the destination end, now find the source.
                    {
                        index = Convert.ToInt32(tt[0]);
                        return (Convert.ToInt32(tt[0]));
                        
                    }
                }
            }
            // -1 means neither pass matched, and index is left unchanged, so callers must test for
            // -1 before using the result as a vertex index.
            return -1;//If we got here, we couldn't get the opposite index from the passed in index.
        }
    }
}
