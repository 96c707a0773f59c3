/*
 * Carries a clicked filter button's column index, column type and header name from whoever raises
 * the event to its handlers, all set by the constructor and writable afterwards through the
 * properties.
 */
using System;

namespace SelsaTro.FilterButtonEvent
{
    /// <summary>
    /// 列標題的Filter按鈕點擊事件的自訂參數
    /// </summary>
    public class FilterButtonMouseClickEventArgs
        : EventArgs
    {
        #region 類屬性儲存欄位

        private int intColumnIndex = 0;
        private int intColumnType = 0;
        private string strHeaderName = string.Empty;

        #endregion

        /// <summary>
        /// 新增自訂參數
        /// </summary>
        public FilterButtonMouseClickEventArgs(int columnIndex, int columnType, string headerName)
            : base()
        {
            this.intColumnIndex = columnIndex;
            this.intColumnType = columnType;
            // A null header name is stored as an empty string, so HeaderName returns non-null
            // right after construction.
            this.strHeaderName = headerName ?? string.Empty;
        }

        /// <summary>
        /// 存取當前列索引
        /// </summary>
        public int ColumnIndex
        {
            get { return this.intColumnIndex; }
            set { this.intColumnIndex = value; }
        }

        /// <summary>
        /// 存取當前列型別
        /// </summary>
        public int ColumnType
        {
            get { return this.intColumnType; }
            set { this.intColumnType = value; }
        }

        /// <summary>
        /// 存取當前列名稱
        /// </summary>
        public string HeaderName
        {
            get { return this.strHeaderName; }
            // The setter stores value as given, so assigning null here later makes HeaderName
            // return null.
            set { this.strHeaderName = value; }
        }
    }
}
