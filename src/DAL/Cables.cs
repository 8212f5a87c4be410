/*
 * Holds one cable row as plain settable properties: source and destination ends with the same six
 * fields each, plus signal type, sheet and an availability flag.
 */
namespace AldaVio.ProjectFile.DAL
{
    /// <summary>
    /// A cable row of the project database, from its source to its destination.
    /// </summary>
    public class Cables
    {
        public bool Available { get; set; }
        public string DestConn { get; set; }
        public string DestLoc { get; set; }
        public string DestEl { get; set; }
        public string DestPin { get; set; }
        public string DestSys { get; set; }
        public string DSTAlias { get; set; }
        /// <summary>
        /// One signal type per row, although each PortDescriptionInfo end carries its own Type.
        /// </summary>
        public string SignalType { get; set; }
        public string SRCAlias { get; set; }
        public string SRCConn { get; set; }
        public string SRCLoc { get; set; }
        public string SRCEl { get; set; }
        public string SRCPin { get; set; }
        public string SRCSys { get; set; }
        public string Sheet { get; set; }
    }
}
