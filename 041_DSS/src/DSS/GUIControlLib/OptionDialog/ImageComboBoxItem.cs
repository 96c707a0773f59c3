/*
 * Holds what ImageComboBox needs to draw one entry: text, an image chosen by index or by key, a
 * foreground colour and a free Tag. Every constructor calls Initialize first and then sets only
 * the fields it takes, so anything not passed keeps its default.
 */
using System.Drawing;

namespace DSS.GUIControlLib.OptionDialog
{
    public class ImageComboBoxItem
    {
        private Color _clrForeColor;

        private int _intImageIndex;

        private string _strImageKey;

        private object _objTag;

        private string _strText;

        /// <summary>
        /// Calls Initialize, so ImageIndex starts at -1 and ForeColor is
        /// Transparent.
        /// </summary>
        public ImageComboBoxItem()
        {
            Initialize();
        }

        public ImageComboBoxItem(string strText)
        {
            Initialize();

            _strText = strText;
        }

        public ImageComboBoxItem(string strText, int intImageIndex)
        {
            Initialize();

            _strText = strText;

            // Only the index is set; the key stays null, so drawing uses this index.
            _intImageIndex = intImageIndex;
        }

        public ImageComboBoxItem(string strText, string strImageKey)
        {
            Initialize();

            _strText = strText;

            // The index stays -1 here, which makes the combo box look the image up by this key.
            _strImageKey = strImageKey;
        }

        /// <summary>
        /// Resets every field: -1 marks no image index, null no key, and Transparent tells the
        /// combo box to use its own text colour.
        /// </summary>
        private void Initialize()
        {
            _clrForeColor = Color.FromKnownColor(KnownColor.Transparent);

            _intImageIndex = -1;

            _strImageKey = null;

            _objTag = null;

            _strText = null;
        }

        public Color ForeColor
        {
            get { return _clrForeColor; }
            set { _clrForeColor = value; }
        }

        public int ImageIndex
        {
            get { return _intImageIndex; }
            set { _intImageIndex = value; }
        }

        public string ImageKey
        {
            get { return _strImageKey; }
            set { _strImageKey = value; }
        }

        public object Tag
        {
            get { return _objTag; }
            set { _objTag = value; }
        }

        public string Text
        {
            get { return _strText; }
            set { _strText = value; }
        }

        /// <summary>
        /// The text is returned so that ComboBox display, which falls back to ToString, shows it.
        /// </summary>
        public override string ToString()
        {
            return _strText;
        }
    }
}
