using System;

namespace OptionManagement
{
    /// <summary>
    /// Base class that only carries the data type code shared by subclasses.
    /// </summary>
    public class OptionData
    {
        /// <summary>
        /// データ種別(1:Folder Attribute, 2:Profile, 3:ApplyData, 4:DefaultApply, 5:Default)
        /// </summary>
        protected uint uiDataType;
    }
} // end of namespace OptionManagement
