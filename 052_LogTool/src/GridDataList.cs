using System.Collections.Generic;

namespace LogTool
{
    /// <summary>
    /// The rows of the component grid, one for each component the tool sets the logging of, in the
    /// order the grid lists them; every row starts off until createNewRegistory reads its state.
    /// </summary>
    public class GridDataList : List<GridData>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GridDataList()
        {
            Add(new GridData(LogToolBase.cDICTATION_MODULE));
            Add(new GridData(LogToolBase.cTRANSCRIPTION_MODULE));
            Add(new GridData(LogToolBase.cDEVICE_DETECTOR));
            Add(new GridData(LogToolBase.cDIRECT_RECORDING_WINDOW));
            Add(new GridData(LogToolBase.cPLAYBACK_CONTROL_WINDOW));
            Add(new GridData(LogToolBase.cTRANSCRIBE_BAR));
            Add(new GridData(LogToolBase.cDEVICE_MANAGER));
            Add(new GridData(LogToolBase.cAUDIO_PROCEDURE));
            Add(new GridData(LogToolBase.cOPTION_MANAGER));
            Add(new GridData(LogToolBase.cNOTIFICATION_MANAGER));
            Add(new GridData(LogToolBase.cEMAIL_FTP));
            Add(new GridData(LogToolBase.cLICENSING));
            Add(new GridData(LogToolBase.cUPDATE_MANAGER));
            Add(new GridData(LogToolBase.cVOICE_RECOGNITION));
            Add(new GridData(LogToolBase.cWIRELESS_DOWNLOADER));
        }
    }
}
