namespace VisioConverter
{
    /// <summary>
    /// Settings shared by the whole library.
    /// </summary>
    public static class ModMain
    {
        /// <summary>
        /// Name prefix of a cable polyline's "start|end" vertex pair.
        /// </summary>
        public const string XPropDelim = "SrcIndexDstIndex";

        public static readonly WCDisplay WCDisplay6 = new WCDisplay();
    }

    /// <summary>
    /// The display settings: how a location text is split into location and elevation, and an
    /// elevation into slots.
    /// </summary>
    public class WCDisplay
    {
        public string GetLocationStringDelim()
        {
            return "-";
        }

        public string GetSlotDelim()
        {
            return ".";
        }
    }
}
