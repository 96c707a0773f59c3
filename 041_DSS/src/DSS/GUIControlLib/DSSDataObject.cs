/*
 * A drag-and-drop DataObject that reports file-drop data and one custom format named at
 * construction, and carries a recorder Device that stays null until set.
 */
using System.Windows.Forms;


namespace DSS.GUIControlLib
{
    public class DSSDataObject : DataObject
    {
        private DeviceOperation.Device device;
        readonly string dataType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">this が表す型</param>
        public DSSDataObject(string type)
        {
            dataType = type;
            device = null;
        }

        /// <summary>
        /// 指定した形式のデータが格納されているかどうかを返します
        /// </summary>
        /// <param name="format">要求されたデータ/形式を指定する文字列</param>
        /// <returns>格納されている場合は true</returns>
        public override bool GetDataPresent(string format)
        {
            // The answer comes from format names alone, case-sensitive: FileDrop and the
            // constructor's type give true whatever was stored, and any other format gives false.
            if (format == DataFormats.FileDrop) return true;
            if (format == dataType) return true;
            return false;
        }

        public DeviceOperation.Device Device { 
            get{ return device;} 
            set{ device = value;} 
        }

    }
}
