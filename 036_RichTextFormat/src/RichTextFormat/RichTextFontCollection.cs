using System.Collections;

namespace RichTextFormat
{
	/// <summary>
	/// Collection of font table entries.
	/// </summary>
	public class RichTextFontCollection: CollectionBase
	{
		/// <summary>
		/// Adds a new RichTextFontTableEntry to the collection
		/// </summary>
		/// <param name="fontToAdd">Font entry to add</param>
		public int Add(RichTextFontTableEntry fontToAdd)
		{
			// Returns the zero-based position of the new entry; duplicates are accepted.
			return InnerList.Add(fontToAdd);
		}

		/// <summary>
		/// Removes a RichTextFontTableEntry from the collection
		/// </summary>
		/// <param name="fontToRemove">Font entry to remove</param>
		public void Remove(RichTextFontTableEntry fontToRemove)
		{
			// Removes the first equal entry; an entry not in the list is ignored.
			InnerList.Remove(fontToRemove);
		}

		/// <summary>
		/// Gets/Sets an item in the collection by its index
		/// </summary>
		public RichTextFontTableEntry this [int nIndex]
		{
			get
			{
				// Throws InvalidCastException if another type was stored through the base list.
				return (RichTextFontTableEntry)InnerList[nIndex];
			}
			set
			{
				InnerList[nIndex] = value;
			}
		}
	}
}
