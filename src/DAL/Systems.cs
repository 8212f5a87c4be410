namespace AldaVio.ProjectFile.DAL
{
    /// <summary>
    /// A system record: one device block of the drawing, as the project database keeps it.
    /// </summary>
    public class Systems
    {
        string _locationDelim;

        public string EntityType { get; set; }
        public string AppID { get; set; }
        public string DBRef { get; set; }
        public string Sysname { get; set; }
        public string Handle { get; set; }
        public string Alias { get; set; }
        public string Manufacturer { get; set; }
        public string Location { get; set; }
        public string Elevation { get; set; }
        public string EquipmentName { get; set; }
        public string OldLocation { get; set; }
        public string OldSysName { get; set; }
        public string OldQualifiedLocation { get; set; }
        public string ElevationSlotDelimeter { get; set; }

        /// <summary>
        /// Keeps the location delimiter for this record alone.
        /// </summary>
        public void SetLocationDelimOnEntityOnly(string delim)
        {
            _locationDelim = delim;
        }
    }
}
