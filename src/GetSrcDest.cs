using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace VisioConverter
{
    /// <summary>
    /// Finds the ports at a cable's ends. Null when no connection point is at the point.
    /// </summary>
    public class GetSrcDest
    {
        public static PortDescriptionInfo GetSRC(gPoint pt, vdDocument VD, Utilities util)
        {
            return GetPortAt(pt, VD, util);
        }

        public static PortDescriptionInfo GetDest(gPoint pt, vdDocument VD, Utilities util)
        {
            return GetPortAt(pt, VD, util);
        }

        /// <summary>
        /// The connection-point attribute at the point, split into its parts, with the system of
        /// the insert that holds it.
        /// </summary>
        static PortDescriptionInfo GetPortAt(gPoint pt, vdDocument VD, Utilities util)
        {
            vdAttrib att = ConnectionPointFunctions.GetAttributeFromPt(VD, pt);
            if (att == null) { return null; }

            return new PortDescriptionInfo(
                ConnectionPointFunctions.ParseInfoFromAttribute(att.ValueString, ConnectionPointFunctions.ConnectionPointDataParts.Name),
                ConnectionPointFunctions.ParseInfoFromAttribute(att.ValueString, ConnectionPointFunctions.ConnectionPointDataParts.Conn),
                ConnectionPointFunctions.ParseInfoFromAttribute(att.ValueString, ConnectionPointFunctions.ConnectionPointDataParts.SignalType),
                util.GetSystemFromInsert(att.Owner, VD));
        }
    }
}
