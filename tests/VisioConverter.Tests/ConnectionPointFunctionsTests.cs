/*
 * Tests ConnectionPointFunctions on drawings built with the Drawing helpers: which attribute is
 * found at a point, how the bool and string forms of IsWireCADCPatPoint report it and update the
 * remembered last value, which tags count as input or output, and how a Name|Conn|SignalType value
 * is split and compared. GetLastCP is static state, so the test that reads it resets it first.
 */
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace VisioConverter.Tests
{
    public class ConnectionPointFunctionsTests
    {
        /// <summary>
        /// A free attribute with no insert, so Owner stays null; this is enough for the checks that
        /// take only an attribute.
        /// </summary>
        static vdAttrib Attribute(string tag, string value)
        {
            vdAttrib att = new vdAttrib();
            att.TagString = tag;
            att.ValueString = value;
            return att;
        }

        [Fact]
        public void FindsTheConnectionPointAtAPickedPoint()
        {
            vdDocument doc = new vdDocument();
            vdInsert device = Drawing.AddDevice(doc, "EQUIPMENT", null, 0, 0, "SysName", "CAM1");
            vdAttrib cp = Drawing.AddAttribute(device, "CPPT1", "Out~1|BNC|Video", 10, 0);
            Drawing.AddText(doc, "C-1", 10, 0);
            // The tag must start with upper-case CPPT.
            Drawing.AddAttribute(device, "cppt2", "Out~2|BNC|Video", 30, 0);

            // (10.1, 0.1) is 0.1 off in each axis and still finds CPPT1, while (10.5, 0) finds
            // nothing. The text C-1 at the same spot is never returned.
            Assert.Same(cp, ConnectionPointFunctions.GetAttributeFromPt(doc, new gPoint(10.1, 0.1)));
            Assert.Null(ConnectionPointFunctions.GetAttributeFromPt(doc, new gPoint(10.5, 0)));
            Assert.Null(ConnectionPointFunctions.GetAttributeFromPt(doc, new gPoint(30, 0)));
        }

        [Fact]
        public void SaysWhetherAConnectionPointIsThereAndRemembersTheLast()
        {
            vdDocument doc = new vdDocument();
            vdInsert device = Drawing.AddDevice(doc, "EQUIPMENT", null, 0, 0);
            Drawing.AddAttribute(device, "CPPT1", "Out~1|BNC|Video", 10, 0);
            Drawing.AddAttribute(device, "CPPT2", "Out~2|BNC|Video", 20, 0);
            // Clears the static last value so the assertions below do not depend on earlier calls.
            ConnectionPointFunctions.ResetLastCP();

            Assert.True(ConnectionPointFunctions.IsWireCADCPatPoint(doc, new gPoint(10, 0)));
            Assert.Equal("Out~1|BNC|Video", ConnectionPointFunctions.GetLastCP);
            // With true the call returns the value it found instead of a bool, and it also stores
            // that value as the last one.
            Assert.Equal("Out~2|BNC|Video", ConnectionPointFunctions.IsWireCADCPatPoint(doc, new gPoint(20, 0), true));
            Assert.Equal("Out~2|BNC|Video", ConnectionPointFunctions.GetLastCP);

            Assert.False(ConnectionPointFunctions.IsWireCADCPatPoint(doc, new gPoint(15, 0)));
            // A miss gives false or null and leaves the last value as it was.
            Assert.Null(ConnectionPointFunctions.IsWireCADCPatPoint(doc, new gPoint(15, 0), true));
            Assert.Equal("Out~2|BNC|Video", ConnectionPointFunctions.GetLastCP);

            // IsCP accepts "xCPpt", a tag that the point lookup would skip, and it stores the
            // attribute's value although no drawing is searched.
            Assert.True(ConnectionPointFunctions.IsCP(Attribute("xCPpt", "v")));
            Assert.False(ConnectionPointFunctions.IsCP(Attribute("", "w")));
            // The rejected empty tag left "v" in place.
            Assert.Equal("v", ConnectionPointFunctions.GetLastCP);
            ConnectionPointFunctions.ResetLastCP();
            Assert.Null(ConnectionPointFunctions.GetLastCP);
        }

        [Fact]
        public void TellsInputAndOutputTags()
        {
            // Both checks ignore case. A null, empty or shortened tag such as "CP" or "CPO" gives
            // false, not an error.
            Assert.True(ConnectionPointFunctions.IsCPIN(Attribute("CPIN1", "")));
            Assert.True(ConnectionPointFunctions.IsCPIN(Attribute("cpin", "")));
            Assert.False(ConnectionPointFunctions.IsCPIN(Attribute("CPOUT1", "")));
            Assert.True(ConnectionPointFunctions.IsCPOut(Attribute("CpOut2", "")));
            Assert.False(ConnectionPointFunctions.IsCPOut(Attribute("CPPT1", "")));
            Assert.False(ConnectionPointFunctions.IsCPIN(Attribute(null, "")));
            Assert.False(ConnectionPointFunctions.IsCPOut(Attribute("", "")));
            Assert.False(ConnectionPointFunctions.IsCPIN(Attribute("CP", "")));
            Assert.False(ConnectionPointFunctions.IsCPOut(Attribute("CPO", "")));
        }

        [Fact]
        public void ReadsAndComparesConnectionPointParts()
        {
            Assert.Equal("A~1", ConnectionPointFunctions.ParseInfoFromAttribute("A~1|X|Y", ConnectionPointFunctions.ConnectionPointDataParts.Name));
            Assert.Equal("X", ConnectionPointFunctions.ParseInfoFromAttribute("A~1|X|Y", ConnectionPointFunctions.ConnectionPointDataParts.Conn));
            Assert.Equal("Y", ConnectionPointFunctions.ParseInfoFromAttribute("A~1|X|Y", ConnectionPointFunctions.ConnectionPointDataParts.SignalType));
            // Without a "~" the name part is null, and a null value gives null for any part.
            Assert.Null(ConnectionPointFunctions.ParseInfoFromAttribute("A1|X|Y", ConnectionPointFunctions.ConnectionPointDataParts.Name));
            Assert.Null(ConnectionPointFunctions.ParseInfoFromAttribute(null, ConnectionPointFunctions.ConnectionPointDataParts.Conn));

            vdAttrib output = Attribute("CPPT1", "Out~1|BNC|Video");
            vdAttrib input = Attribute("CPPT2", "In~1|BNC|Audio");
            // The connectors BNC and BNC match although the signal types Video and Audio do not,
            // so each check compares only its own part.
            Assert.True(ConnectionPointFunctions.IsConnectorTypeMatching(output, input));
            Assert.False(ConnectionPointFunctions.IsSignalTypeMatching(output, input));
            Assert.True(ConnectionPointFunctions.IsSignalTypeMatching(output, Attribute("CPPT3", "In~2|XLR|Video")));
            // Text that is not connection-point data matches no type.
            vdAttrib plain = Attribute("Note", "plain");
            Assert.False(ConnectionPointFunctions.IsSignalTypeMatching(plain, output));
            Assert.False(ConnectionPointFunctions.IsConnectorTypeMatching(plain, input));
        }
    }
}
