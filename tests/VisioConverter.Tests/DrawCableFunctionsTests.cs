/*
 * Tests DrawCableFunctions on drawings built with the Drawing helpers. It covers which side of a
 * figure a point or an insert lies on, how a vertex pair stored as an XProperty gives a cable's
 * opposite end, and which texts GetCableBubbleTexts finds at the ends for each text location, aux
 * text and relationship setting. EndTexts lays down six texts placed around a cable from (0,0) to
 * (20,0), and the text tests compare what was selected, in selection order.
 */
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;
using static VisioConverter.DrawCableInfo;

namespace VisioConverter.Tests
{
    public class DrawCableFunctionsTests
    {
        [Fact]
        public void TellsWhichSideOfAFigureAPointLiesOn()
        {
            vdDocument doc = new vdDocument();
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 100, 10);

            // On the polyline from (0,0) to (100,10), x 30 and -30 are left-hand and x 50 is
            // right-hand, and the static and instance forms agree.
            Assert.Equal(PointOnSide.LefthandSide, DrawCableFunctions.PointHandSide(pline, new gPoint(30, 5)));
            Assert.Equal(PointOnSide.LefthandSide, new DrawCableInfo().PointHandSide(pline, new gPoint(-30, 5)));
            // A point midway counts as the right-hand side.
            Assert.Equal(PointOnSide.RighthandSide, DrawCableFunctions.PointHandSide(pline, new gPoint(50, 5)));
            Assert.Equal(PointOnSide.RighthandSide, new DrawCableInfo().PointHandSide(pline, new gPoint(50, 5)));

            vdInsert left = Drawing.AddDevice(doc, null, null, 0, 0);
            Drawing.AddAttribute(left, "CPPT1", "A~1|X|Y", 100, 0);
            vdInsert right = Drawing.AddDevice(doc, null, null, 100, 0);
            Drawing.AddAttribute(right, "CPPT1", "A~1|X|Y", 0, 0);
            // An insert at (0,0) with its connection point at (100,0) is left-hand; one at (100,0)
            // with its point at (0,0) is right-hand.
            Assert.Equal(PointOnSide.LefthandSide, DrawCableFunctions.InsertBasePointSide(left));
            Assert.Equal(PointOnSide.RighthandSide, DrawCableFunctions.InsertBasePointSide(right));
        }

        [Fact]
        public void FindsTheOtherEndFromAVertexPairAttachedToTheCable()
        {
            vdDocument doc = new vdDocument();
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 5, 0, 10, 0, 15, 0);
            // The name is the XPropDelim prefix plus a number, and the value is "start|end". From
            // index 0, GetOppositeIndex reads the pair and returns 3, the last vertex.
            vdXProperty prop = DrawCableFunctions.SetXProps(doc, pline, ModMain.XPropDelim + "1", "0|3");

            Assert.Same(prop, pline.XProperties.FindName("SrcIndexDstIndex1"));
            Assert.Equal(vdXProperty.TransformationType.None, prop.TransformID);
            int index = 0;
            Assert.Equal(3, new DrawCableFunctions().GetOppositeIndex(pline, ref index));
        }

        [Fact]
        public void OppositeIndexFromTheDestinationEndOrNoMatch()
        {
            vdDocument doc = new vdDocument();
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 5, 0, 10, 0);
            DrawCableFunctions.SetXProps(doc, pline, "DstIndexSrcIndex1", "0|2");
            DrawCableFunctions.SetXProps(doc, pline, "SrcIndexDstIndex2", "1");

            // From the destination end the other end comes back, through the ref parameter too.
            int index = 2;
            Assert.Equal(0, new DrawCableFunctions().GetOppositeIndex(pline, ref index));
            Assert.Equal(0, index);

            index = 1;
            // Index 1 is neither end of "0|2", and the one-number value "1" gives no pair either,
            // so the result is -1 and the index stays 1.
            Assert.Equal(-1, new DrawCableFunctions().GetOppositeIndex(pline, ref index));
            Assert.Equal(1, index);
        }

        /// <summary>
        /// Texts over, under and in the bubble at both ends of a cable from (0,0) to (20,0); the
        /// bubble of a cable with Width 4, Hoffset 1 and Multiplier 1 sits 3 inward of each end.
        /// </summary>
        static vdDocument EndTexts()
        {
            // The Over texts sit 0.1 above the line and the Under texts 0.4 below, each 0.2 before
            // its end. The bubble texts at 2.8 and 16.8 sit 0.2 before the points 3 in from each
            // end.
            vdDocument doc = new vdDocument();
            Drawing.AddText(doc, "srcOver", -0.2, 0.1);
            Drawing.AddText(doc, "srcUnder", -0.2, -0.4);
            Drawing.AddText(doc, "srcBubble", 2.8, -0.1);
            Drawing.AddText(doc, "dstOver", 19.8, 0.1);
            Drawing.AddText(doc, "dstUnder", 19.8, -0.4);
            Drawing.AddText(doc, "dstBubble", 16.8, -0.1);
            return doc;
        }

        static string[] Texts(vdSelection sel)
        {
            return sel.Cast<vdText>().Select(t => t.TextString).ToArray();
        }

        [Theory]
        [InlineData("Over")]
        [InlineData("Under")]
        [InlineData("Bubble")]
        public void FindsTheTextsAtADrawnCablesEnds(string location)
        {
            vdDocument doc = EndTexts();
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 10, 5, 20, 0);
            XDataFunctions.SetWCXD(pline, "ClosedCable", null, null, null, null, null, null, null, null);
            DrawCableInfo dci = new DrawCableInfo("ShowBubble:True;Width:4;Hoffset:1;Multiplier:1;TxtLoc:" + location);

            // For this closed cable, StartGrip still finds the texts at both ends, source end
            // first.
            vdSelection found = DrawCableFunctions.GetCableBubbleTexts(doc, pline, dci, GripsToInclude.StartGrip);

            Assert.Equal(new[] { "src" + location, "dst" + location }, Texts(found));
        }

        [Fact]
        public void FindsMainAndAuxTextsAtAToolTipCablesEnds()
        {
            vdDocument doc = EndTexts();
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 10, 5, 20, 0);
            // "0|2" makes vertices 0 and 2 the ends. Default settings find the Over texts, and
            // DisplayAuxText adds the Under texts after them.
            DrawCableFunctions.SetXProps(doc, pline, "ToolTip1", "0|2");
            DrawCableInfo dci = new DrawCableInfo();
            dci.DisplayAuxText = true;
            dci.AuxTextLocation = CableTextLocations.Under;

            Assert.Equal(new[] { "srcOver", "dstOver", "srcUnder", "dstUnder" },
                Texts(DrawCableFunctions.GetCableBubbleTexts(doc, pline, dci, GripsToInclude.Both)));
            // For this tooltip cable, StartGrip limits the search to the source end, unlike the
            // closed cable above.
            Assert.Equal(new[] { "srcOver", "srcUnder" },
                Texts(DrawCableFunctions.GetCableBubbleTexts(doc, pline, dci, GripsToInclude.StartGrip)));
        }

        [Fact]
        public void ManualManyRelationTakesTheEndsFromTheSettings()
        {
            vdDocument doc = EndTexts();
            Drawing.AddText(doc, "midOver", 9.8, 5.1);
            vdPolyline pline = Drawing.AddPolyline(doc, 0, 0, 10, 5, 20, 0);
            DrawCableFunctions.SetXProps(doc, pline, "ToolTip1", "0|2");
            DrawCableInfo dci = new DrawCableInfo();
            // With OneToMany and Manual entry, the ends come from SrcYPointIndex and
            // DestYPointIndex instead of the tooltip pair. Vertex 1 at (10,5) finds midOver at
            // (9.8,5.1).
            dci.CableRelationship = CableRelationships.OneToMany;
            dci.DatabaseEntryMode = DatabaseEntryModes.Manual;
            dci.SrcYPointIndex = 1;
            dci.DestYPointIndex = 7;

            // The destination index is past the last vertex, so that end is not searched.
            Assert.Equal(new[] { "midOver" },
                Texts(DrawCableFunctions.GetCableBubbleTexts(doc, pline, dci, GripsToInclude.Both)));

            // With MultiEntry the pair "0|2" is used again, which gives the Over texts at both
            // ends.
            dci.DatabaseEntryMode = DatabaseEntryModes.MultiEntry;
            Assert.Equal(new[] { "srcOver", "dstOver" },
                Texts(DrawCableFunctions.GetCableBubbleTexts(doc, pline, dci, GripsToInclude.Both)));

            // A tooltip's source index may be the last vertex.
            vdPolyline back = Drawing.AddPolyline(doc, 0, 0, 10, 5, 20, 0);
            // With the pair reversed, StartGrip searches vertex 2, the pair's source, so only
            // dstOver is found.
            DrawCableFunctions.SetXProps(doc, back, "ToolTip1", "2|0");
            Assert.Equal(new[] { "dstOver" },
                Texts(DrawCableFunctions.GetCableBubbleTexts(doc, back, dci, GripsToInclude.StartGrip)));
        }
    }
}
