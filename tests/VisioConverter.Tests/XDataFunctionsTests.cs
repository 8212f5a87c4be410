/*
 * Checks XDataFunctions, which stores a fixed tag set on a figure as named XProperties and reads
 * or updates single values in it. SetWCXD stamps nine properties once, and a second call leaves
 * the first set in place. The per-value setters only update an existing stamp and report whether
 * they did. The getters return null when the figure or the property is missing.
 */
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace VisioConverter.Tests
{
    public class XDataFunctionsTests
    {
        [Fact]
        public void StampsTheTagSetAndReadsItBack()
        {
            vdPolyline pline = Drawing.AddPolyline(new vdDocument(), 0, 0, 10, 0);
            XDataFunctions.SetWCXD(pline, "ClosedCable", "r1", "r2", "r3", "r4", "assoc", "src", "dst", "v1");

            // The nine are the entity type, four database references, ASSOC, SRC, DST and the
            // version.
            Assert.Equal(9, pline.XProperties.Count);
            Assert.Equal("ClosedCable", XDataFunctions.GetWCEntity_Type(pline));
            Assert.Equal("r1", XDataFunctions.GetWCDB_REF_1(pline));
            Assert.Equal("r2", XDataFunctions.GetWCDB_REF_2(pline));
            Assert.Equal("r3", XDataFunctions.GetWCDB_REF_3(pline));
            Assert.Equal("r4", XDataFunctions.GetWCDB_REF_4(pline));
            Assert.Equal("assoc", XDataFunctions.GetWCASSOC(pline));
            Assert.Equal("src", XDataFunctions.GetWCSRC(pline));
            Assert.Equal("dst", XDataFunctions.GetWCDST(pline));
            // The version has no getter here and is read straight from XProperties by its name.
            Assert.Equal("v1", pline.XProperties.FindName("WCOBJECTVersion").PropValue);
        }

        [Fact]
        public void StampingTwiceKeepsTheFirstSet()
        {
            vdPolyline pline = Drawing.AddPolyline(new vdDocument(), 0, 0, 10, 0);
            XDataFunctions.SetWCXD(pline, "ClosedCable", null, null, null, null, null, null, null, null);
            // The second stamp is ignored entirely: the count stays nine and the first values,
            // such as entity type ClosedCable, remain.
            XDataFunctions.SetWCXD(pline, "cable", "r1", null, null, null, null, null, null, null);

            Assert.Equal(9, pline.XProperties.Count);
            Assert.Equal("ClosedCable", XDataFunctions.GetWCEntity_Type(pline));
            // A null passed at stamping is stored as an empty string, not null.
            Assert.Equal(string.Empty, XDataFunctions.GetWCDB_REF_1(pline));
        }

        [Fact]
        public void SettersUpdateOnlyStampedValues()
        {
            vdPolyline pline = Drawing.AddPolyline(new vdDocument(), 0, 0, 10, 0);
            // Before stamping there is no property to update, so the setters return false; a null
            // figure also gives false.
            Assert.False(XDataFunctions.SetWCDB_REF_1(pline, "x"));
            Assert.False(XDataFunctions.SetWCASSOC(pline, "x"));
            Assert.False(XDataFunctions.SetWCDB_REF_2(null, "x"));

            XDataFunctions.SetWCXD(pline, "ClosedCable", null, null, null, null, null, null, null, null);
            Assert.True(XDataFunctions.SetWCDB_REF_1(pline, "n1"));
            Assert.True(XDataFunctions.SetWCDB_REF_2(pline, "n2"));
            Assert.True(XDataFunctions.SetWCDB_REF_3(pline, "n3"));
            Assert.True(XDataFunctions.SetWCDB_REF_4(pline, "n4"));
            // A setter accepts a null value, and it reads back as null, unlike the empty string a
            // null stamp gives.
            Assert.True(XDataFunctions.SetWCASSOC(pline, null));
            Assert.True(XDataFunctions.SetWCSRC(pline, "s"));
            Assert.True(XDataFunctions.SetWCDST(pline, "d"));

            Assert.Equal("n1", XDataFunctions.GetWCDB_REF_1(pline));
            Assert.Equal("n2", XDataFunctions.GetWCDB_REF_2(pline));
            Assert.Equal("n3", XDataFunctions.GetWCDB_REF_3(pline));
            Assert.Equal("n4", XDataFunctions.GetWCDB_REF_4(pline));
            Assert.Null(XDataFunctions.GetWCASSOC(pline));
            Assert.Equal("s", XDataFunctions.GetWCSRC(pline));
            Assert.Equal("d", XDataFunctions.GetWCDST(pline));
            // The setters only change values and add no properties.
            Assert.Equal(9, pline.XProperties.Count);
        }

        [Fact]
        public void GettersGiveNullForMissingFiguresAndValues()
        {
            vdPolyline pline = Drawing.AddPolyline(new vdDocument(), 0, 0, 10, 0);
            Assert.Null(XDataFunctions.GetWCEntity_Type(null));
            // A figure without the tag set has no entity type property, so the getter returns
            // null.
            Assert.Null(XDataFunctions.GetWCEntity_Type(pline));

            // WCClose is added on its own, outside the stamped set, so DB_REF_1 is still missing.
            pline.XProperties.Add("WCClose").PropValue = "closed_Drawing";
            Assert.Null(XDataFunctions.GetWCDB_REF_1(pline));
            // GetWCCloseSet returns the WCClose value upper-cased.
            Assert.Equal("CLOSED_DRAWING", XDataFunctions.GetWCCloseSet(pline));
        }
    }
}
