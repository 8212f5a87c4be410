namespace VisioConverter
{
    /// <summary>
    /// Which ends of a cable to look at.
    /// </summary>
    public enum GripsToInclude
    {
        StartGrip,
        EndGrip,
        Both
    }
}
