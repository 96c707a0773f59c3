using PrideZo = interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Rename setting
    /// </summary>
    public struct RenameSettings
    {
        /// <summary>
        /// Whether to enable the rename or not
        /// </summary>
        public bool enable;

        /// <summary>
        /// Item of rename
        /// </summary>
        public PrideZo.OA_DOWNLOAD_RENAME_ELEMENT element;

        /// <summary>
        /// Separator of rename
        /// </summary>
        public PrideZo.oaRenameSeparator separator;

        /// <summary>
        /// Getting the rename information of enable.
        /// </summary>
        /// <returns>The designated rename item</returns>
        public int[] GetElementArray()
        {
            // The array follows the field order of the element struct, one entry per field, always
            // 19 long; each byte widens to int, so a caller that reads by index depends on this
            // order.
            return new int[]
            {
                element.ren_fileName,
                element.ren_authorId,
                element.ren_workTypeId,
                element.ren_jobNumber,
                element.ren_priority,
                element.ren_priorityLevel,
                element.ren_createdDate,
                element.ren_completedDate,
                element.ren_downloadedDate,
                element.ren_optionItem1,
                element.ren_optionItem2,
                element.ren_optionItem3,
                element.ren_optionItem4,
                element.ren_optionItem5,
                element.ren_optionItem6,
                element.ren_optionItem7,
                element.ren_optionItem8,
                element.ren_optionItem9,
                element.ren_optionItem10
            };
        }
    }
}
