namespace DSS.Data.ColumnProfiles
{
    /// <summary>
    /// The column profiles of a list whose columns are the enum T, with the time units its
    /// columns show lengths in.
    /// </summary>
    public class ColumnProfilesManager<T>
    {
        public const int MLSEC_TO_SEC = 1000;
        public const int SEC_PER_HOUR = 3600;
        public const int SEC_PER_MIN = 60;
    }
}
