namespace LogTool
{
    /// <summary>
    /// One row of the component grid: the component's display name and whether it logs.
    /// </summary>
    public class GridData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="componentName">Display name of the component</param>
        public GridData(string componentName)
        {
            ComponentName = componentName;
            TraceStatus = false;
        }

        // Display name, as LogToolBase maps it to its logging key
        public string ComponentName { get; set; }

        // Log output on or off
        public bool TraceStatus { get; set; }
    }
}
