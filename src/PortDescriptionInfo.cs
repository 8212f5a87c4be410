using AldaVio.ProjectFile.DAL;

namespace VisioConverter
{
    /// <summary>
    /// One end of a cable: the connection point's name, connector and signal type, in the
    /// Name|Conn|SignalType order of its attribute, and the system of the block that holds it.
    /// </summary>
    public class PortDescriptionInfo
    {
        public PortDescriptionInfo(string name, string conn, string type, Systems sys)
        {
            Name = name;
            Conn = conn;
            Type = type;
            Sys = sys;
        }

        public string Name { get; set; }
        public string Conn { get; set; }
        public string Type { get; set; }
        public Systems Sys { get; set; }
    }
}
