using System;

namespace RichTextFormat
{
    /// <summary>
    /// This class represents a font table entry that is stored inside the rich text document,
    /// its main functions are based on storing the name of the font (typeface) and the size.
    /// </summary>
	public class RichTextFontTableEntry
	{
		/// <summary>
		/// Values are stored as given, with no range or null check on index, name or size.
		/// </summary>
		public RichTextFontTableEntry(int nIndex, string strName, int nFontSize)
		{
			_nIndex = nIndex;
			_strName = strName;
			_nFontSize = nFontSize;
		}
		
		/// <summary>
		/// The name starts empty rather than null, so readers need no null check.
		/// </summary>
		public RichTextFontTableEntry()
		{
			_nIndex = 0;
			_strName = "";
			_nFontSize = 0;
		}
		
		public string Name
		{
			get
			{
				return _strName;
			}
			set
			{
				_strName = value;
			}
		}
		
		public int Index
		{
			get 
			{ 
				return _nIndex; 
			}
			set 
			{ 
				_nIndex = value;
			}
		}
		
		public int Size
		{
			get
			{
				return _nFontSize;
			}
			set
			{
				_nFontSize = value;
			}
		}
		
		private int _nIndex;
		private string _strName;
		private int _nFontSize;
	}
}
