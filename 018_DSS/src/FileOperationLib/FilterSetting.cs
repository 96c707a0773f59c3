using System;
using System.Collections.Generic;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// Convert strings in option file to SpeedDictation type.
	/// </summary>
	sealed internal class FilterSettingConverter
	{
		#region Internal method

		/// <summary>
		/// Convert string of filter attribute (kind) to enum.
		/// </summary>
		/// <param name="strKind">String of kind.</param>
		/// <returns>Type of filter.</returns>
		internal static WorkItemFilterType ToFilterType(string strKind)
		{
			// A null kind maps to None. Every filter constructor treats None as an invalid setting
			// and leaves the filter inactive.
			if (strKind == null)
			{
				return WorkItemFilterType.None;
			}
			// String to filter type enum
			WorkItemFilterType itemFilter = WorkItemFilterType.None;
			// Matching ignores case under the current culture. Any kind not listed below,
			// including an empty string, stays None.
			switch (strKind.ToLower())
			{
				case "before":
					itemFilter = WorkItemFilterType.Before;
					break;
				case "after":
					itemFilter = WorkItemFilterType.After;
					break;
				case "between":
					itemFilter = WorkItemFilterType.Between;
					break;
				case "more_than":
					itemFilter = WorkItemFilterType.MoreThan;
					break;
				case "less_than":
					itemFilter = WorkItemFilterType.LessThan;
					break;
				case "selected":
					itemFilter = WorkItemFilterType.Selected;
					break;
				case "specified":
					itemFilter = WorkItemFilterType.Specified;
					break;
			}
			return itemFilter;
		}

		/// <summary>
		/// Convert string of license to license ID.
		/// </summary>
		/// <param name="strLicense">String of license type.</param>
		/// <returns>License ID.</returns>
		internal static DssFormat.DssLicenseID ToLicenseID(string strLicense)
		{
			// A null license string yields 0, the same value returned when no glossary text
			// matches.
			if (strLicense == null)
			{
				return 0;
			}
			DssFormat.DssLicenseID licenseType = 0;
			// The license names come from the glossary, so the saved text only matches names as
			// the currently loaded glossary spells them.
			string dssLicense = GUIResourceLib.Glossary.GetString(1708);
			string preUnable = GUIResourceLib.Glossary.GetString(1709);
			string groupUnable = GUIResourceLib.Glossary.GetString(1710);
			// Comparison ignores case. If two glossary entries were equal, the first matching
			// branch wins, so the order of these checks decides the result.
			if (strLicense.ToUpper() == preUnable.ToUpper())
			{
				licenseType = DssFormat.DssLicenseID.DPreU;
			}
			else if (strLicense.ToUpper() == dssLicense.ToUpper())
			{
				licenseType = DssFormat.DssLicenseID.Dss;
			}
			else if (strLicense.ToUpper() == groupUnable.ToUpper())
			{
				licenseType = DssFormat.DssLicenseID.DUnable;
			}
			// Text that matches none of the three names falls through to 0.
			return licenseType;
		}

		/// <summary>
		/// Convert string of recording length to long type.
		/// </summary>
		/// <param name="strLength">String of recording length</param>
		/// <returns>Length of recording in second.</returns>
		internal static long ToRecordingLength(string strLength)
		{
			// -1 marks a missing or unreadable length.
			if (strLength == null)
			{
				return -1;
			}
			// Separate hours, minutes and seconds
			string[] hmsArray = strLength.Split(new char[] { ':' });
			// lngTotalSec starts at -1, so any format or parse failure returns it unchanged.
			long lngHour = 0, lngMinutes = 0, lngSeconds = 0, lngTotalSec = -1;
			// Exactly three colon-separated parts are required. For example, "01:02:03" gives
			// 1*3600 + 2*60 + 3 = 3723. Parts are not range-checked, so "0:90:00" gives 5400.
			if (hmsArray.Length == 3 &&
				long.TryParse(hmsArray[0], out lngHour) &&
				long.TryParse(hmsArray[1], out lngMinutes) &&
				long.TryParse(hmsArray[2], out lngSeconds))
			{
				// Convert hms to seconds
				lngTotalSec = lngHour * 3600 + lngMinutes * 60 + lngSeconds;
			}
			return lngTotalSec;
		}

		#endregion
	}

	/// <summary>
	/// Numeric column filter built from one saved list item. While filterType is None, IsFiltering
	/// keeps every value.
	/// </summary>
	internal sealed class WorkItemNumericFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemNumericFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemNumericFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			// Unknown kinds leave the filter inactive, so every item is kept rather than hidden.
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			// Between expects two numbers joined by '_'. They are stored lowest first, so "10_5"
			// becomes [5, 10]. If either part fails to parse, the filter stays inactive.
			try
			{
				// MoreThan and LessThan take a single number. If it does not parse, the filter
				// stays None.
				if (itemFilter == WorkItemFilterType.MoreThan || itemFilter == WorkItemFilterType.LessThan)
				{
					// Get value from string
					long value = 0;
					if (long.TryParse(opt.strSpecify, out value))
					{
						// Change item filter
						this.filterType = itemFilter;
						// Set value to list
						this.filterItem.Add(value);
					}
				}
				else if (itemFilter == WorkItemFilterType.Between)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { '_' });
					// Allocate array for value
					long[] values = new long[] { 0, 0 };
					// Check to divide string
					if (valueString.Length == 2 &&
						long.TryParse(valueString[0], out values[0]) &&
						long.TryParse(valueString[1], out values[1]))
					{
						// Change item filter
						this.filterType = itemFilter;
						// Set minimum value first
						this.filterItem.Add(Math.Min(values[0], values[1]));
						// Set maximum value last
						this.filterItem.Add(Math.Max(values[0], values[1]));
					}
				}
				else if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<long> valueList = new List<long>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Create value from string
						long value = 0;
						// Entries that do not parse are skipped, so "1;x;3" keeps [1, 3]. If none
						// parse, the filter stays None and shows every item.
						if (long.TryParse(valueString[i], out value))
						{
							// Add value
							valueList.Add(value);
						}
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				// The exception is logged and swallowed. The instance keeps whatever filterType
				// was reached, which is None unless a branch completed its assignment.
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns>Return true if value was included.</returns>
		internal bool IsFiltering(long value)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			// The indexing below relies on the constructor setting filterType only together with
			// the values each case reads.
			switch (filterType)
			{
				// The limit is inclusive: with a limit of 60, the value 60 is kept and 59 is
				// dropped.
				case WorkItemFilterType.MoreThan:
					// Check item is more than specified
					includeItem = (value < filterItem[0]) ? false : true;
					break;
				// The limit is inclusive: with a limit of 60, the value 60 is kept and 61 is
				// dropped.
				case WorkItemFilterType.LessThan:
					// Check item is less than specified
					includeItem = (value > filterItem[0]) ? false : true;
					break;
				// Both bounds are inclusive. filterItem[0] is the smaller bound because the
				// constructor ordered the pair.
				case WorkItemFilterType.Between:
					// Check item is between specified range
					includeItem = (value < filterItem[0] || value > filterItem[1]) ? false : true;
					break;
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(value);
					break;
				// None is handled here. Before and After have no branch in the constructor, so
				// they also end up as None and keep every item.
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		/// <summary>
		/// Source name passed to the log.
		/// </summary>
		const string className = "WorkItemNumericFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0 = value for more than and for less than.
		/// 0,1 = start value, end value for between.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<long> filterItem = new List<long>();

		#endregion
	}

	/// <summary>
	/// Text filter with exact matching. List.Contains uses string equality, which is ordinal and
	/// case-sensitive.
	/// </summary>
	internal sealed class WorkItemTextFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemTextFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemTextFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				// Only Selected and Specified are handled; other kinds leave the filter inactive.
				// Split always returns at least one element, so an empty setting becomes a single
				// "" entry. That entry matches items whose value is null or empty.
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Check accumulation of value
					if (valueString.Length > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = new List<string>(valueString);
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(string value)
		{
			// Null is treated as empty text, so it matches an empty entry in the list instead of
			// never matching.
			if (value == null)
			{
				value = "";
			}
			// Check arguments
			// None argument
			bool includeItem = true;
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(value);
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemTextFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<string> filterItem = new List<string>();

		#endregion
	}



	/// <summary>
	/// Text filter that matches the specified values without regard to case.
	/// </summary>
	public sealed class WorkItemTextFilter2
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemTextFilter2()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		public WorkItemTextFilter2(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				// Entries are lowercased when stored, and the comparison in IsFiltering also
				// ignores case. Split never returns an empty array, so the list always has at
				// least one entry and the Count check below always passes.
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<string> valueList = new List<string>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Add value
						valueList.Add(valueString[i].ToLower());
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns>Return true if value was included.</returns>
		public bool IsFiltering(string value)
		{
			// Null is treated as empty text, so an empty entry in the setting selects items with
			// no value.
			if (value == null)
			{
				value = "";
			}
			// Check arguments
			// None argument
			bool includeItem = true;

			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = false;

					foreach (string s in filterItem)
					{
						// The comparison uses the current culture's case rules, so "ABC" matches a
						// stored "abc".
						if (s.Equals(value, StringComparison.CurrentCultureIgnoreCase))  
						{ 
							includeItem = true;
							break;
						}
					}
					break;
				default:
					break;
			}

			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		public WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemTextFilter2";

		/// <summary>
		/// 現在の絞り込むの種別
		/// Current isntance partner type of filter
		/// </summary>
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// 絞り込みの対象値（小文字に変換済の文字列）
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<string> filterItem = new List<string>();

		#endregion
	}

	/// <summary>
	/// Filter for date values.
	/// </summary>
	public sealed class WorkItemDateTimeFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemDateTimeFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		public WorkItemDateTimeFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				// Before stores the last second of the chosen day and After stores its first
				// moment, so both include the chosen day itself.
				if (itemFilter == WorkItemFilterType.Before ||
					itemFilter == WorkItemFilterType.After)
				{
					// Get string of value
					DateTime value;
					// If GetValue throws, the catch below leaves filterType as None, because
					// filterType is assigned only after parsing.
					value = OptionManagement.DateTimeString.GetValue(opt.strSpecify);
					// Change item filter
					this.filterType = itemFilter;
					// Assign list
					if (itemFilter == WorkItemFilterType.After)
					{
						// Set start of day
						this.filterItem.Add(new DateTime(
							value.Year, value.Month, value.Day));
					}
					else
					{
						// Set end of day
						this.filterItem.Add(new DateTime(
							value.Year, value.Month, value.Day, 23, 59, 59));
					}
				}
				else if (itemFilter == WorkItemFilterType.Between)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { '_' });
					// Allocate array for value
					DateTime[] values = new DateTime[] {
						DateTime.Now,
						DateTime.Now };
					// Check to divide string
					if (valueString.Length == 2)
					{
						// Get value from string
						values[0] = OptionManagement.DateTimeString.GetValue(valueString[0]);
						// Both ends are parsed before filterType is set, so a failure on either
						// one leaves the filter inactive. The stored range runs from 00:00:00 of
						// the first date to 23:59:59 of the second.
						values[1] = OptionManagement.DateTimeString.GetValue(valueString[1]);
						// Change item filter
						this.filterType = itemFilter;
						// Set start of day
						this.filterItem.Add(new DateTime(
							values[0].Year, values[0].Month, values[0].Day));
						// Set end of day
						this.filterItem.Add(new DateTime(
							values[1].Year, values[1].Month, values[1].Day, 23, 59, 59));
					}
				}
				else if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<DateTime> valueList = new List<DateTime>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Create value from string
						DateTime value = OptionManagement.DateTimeString.GetValue(valueString[i]);
						// Add value
						valueList.Add(new DateTime(value.Year, value.Month, value.Day));
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				// In the Selected branch the list is assigned only after the loop, so an exception
				// on any one entry discards all of them.
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns>Return true if value was included.</returns>
		public bool IsFiltering(DateTime value)
		{
			// Check arguments
			// None argument
			// At format of yyyy/mm/dd first eliminate time part
			bool includeItem = true;
			// Items are compared by calendar date only. A job at 15:30 becomes 00:00 of that day,
			// which is before 23:59:59 of the same day, so a Before filter on that day keeps it.
			DateTime dateOnly = new DateTime(value.Year, value.Month, value.Day);
			switch (filterType)
			{
				// For a chosen day D, anything on D or earlier is kept.
				case WorkItemFilterType.Before:
					// Check date is before the specified value
					includeItem = (dateOnly <= filterItem[0]) ? true : false;
					break;
				// For a chosen day D, the stored value is D at 00:00, so anything on D or later is
				// kept.
				case WorkItemFilterType.After:
					// Check date is after the specified value
					includeItem = (dateOnly >= filterItem[0]) ? true : false;
					break;
				case WorkItemFilterType.Between:
					// Check date is between specified range
					includeItem = (dateOnly >= filterItem[0] && dateOnly <= filterItem[1]) ? true : false;
					break;
				// Selected dates were stored with the time removed, so Contains matches on the
				// calendar day.
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(dateOnly);
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		public WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemDateTimeFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0 = the value for before.
		/// 0 = the value for after.
		/// 0,1 = start value, end value for between.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<DateTime> filterItem = new List<DateTime>();

		#endregion
	}

	/// <summary>
	/// Yes/no column filter. While filterType is None, every item is kept.
	/// </summary>
	internal sealed class WorkItemBooleanFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemBooleanFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemBooleanFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				// "YES" or "1" means true and "NO" or "0" means false, compared without case.
				// Other entries are dropped, and if none remain the filter stays inactive.
				// Selecting both true and false keeps every item.
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<bool> valueList = new List<bool>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Add value
						if (valueString[i].ToUpper() == "YES" || valueString[i].ToUpper() == "1")
						{
							valueList.Add(true);
						}
						else if (valueString[i].ToUpper() == "NO" || valueString[i].ToUpper() == "0")
						{
							valueList.Add(false);
						}
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(bool value)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(value);
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemBooleanFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<bool> filterItem = new List<bool>();

		#endregion
	}

	/// <summary>
	/// Process/status filter. An item passes only when its process and its status both equal those
	/// of one stored pair.
	/// </summary>
	internal sealed class WorkItemProcessStatusFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemProcessStatusFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemProcessStatusFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<ProcessStatusInner> valueList = new List<ProcessStatusInner>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Every entry adds a pair whatever GetValue writes into it, unless
						// GetValue throws. The list is therefore never empty, and an unreadable
						// entry still becomes a stored pair.
						ProcessStatusInner pair = new ProcessStatusInner();
						// Get process and status from string
						UtilityLib.ProcessStatusString.GetValue(valueString[i], out pair.Process, out pair.Status);
						// Add set of process and status
						valueList.Add(pair);
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="process">Process to check including.</param>
		/// <param name="status">Status to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(DictationProcess process, DictationStatus status)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			// Process and status are checked as a pair, not independently. Stored pairs (A, X) and
			// (B, Y) do not let (A, Y) pass.
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Clear flag
					includeItem = false;
					// Check each item
					for (int i = 0; i < filterItem.Count; i++)
					{
						// Check to equal pair
						if (filterItem[i].Process == process && filterItem[i].Status == status)
						{
							// Update flag and break
							includeItem = true;
							break;
						}
					}
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemProcessStatusFilter";

		// Inner structure of process and status pair
		private struct ProcessStatusInner
		{
			// Enum of procuess
			internal DictationProcess Process;
			// Enum of status
			internal DictationStatus Status;
		}

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<ProcessStatusInner> filterItem = new List<ProcessStatusInner>();

		#endregion
	}

	/// <summary>
	/// License column filter. While filterType is None, every item is kept.
	/// </summary>
	internal sealed class WorkItemLicenseFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemLicenseFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemLicenseFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<DssFormat.DssLicenseID> valueList = new List<DssFormat.DssLicenseID>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Add value
						long value = 0;
						// An empty entry stands for default(DssLicenseID), which is 0. This is the
						// same value ToLicenseID returns for text it does not recognise.
						if (valueString[i] == "")
						{
							valueList.Add(default(DssFormat.DssLicenseID));
						}
						else if (long.TryParse(valueString[i], out value))
						{
							// The number is cast without checking that it names a defined enum
							// member. Text that is neither empty nor a whole number is dropped.
							valueList.Add((DssFormat.DssLicenseID)value);
						}
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(DssFormat.DssLicenseID value)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(value);
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemLicenseFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<DssFormat.DssLicenseID> filterItem = new List<DssFormat.DssLicenseID>();

		#endregion
	}

	/// <summary>
	/// Priority column filter. While filterType is None, every item is kept.
	/// </summary>
	internal sealed class WorkItemPriorityFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemPriorityFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemPriorityFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				// Only "HIGH" and "NORMAL", in any case, are read; all other entries are ignored.
				// If neither appears, the filter stays inactive.
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<DssFormat.DssPriorityStatus> valueList = new List<DssFormat.DssPriorityStatus>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// Add value
						if (valueString[i].ToUpper() == "HIGH")
						{
							valueList.Add(DssFormat.DssPriorityStatus.High);
						}
						else if (valueString[i].ToUpper() == "NORMAL")
						{
							valueList.Add(DssFormat.DssPriorityStatus.Normal);
						}
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="value">Value to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(DssFormat.DssPriorityStatus value)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Check item is contained in specified item
					includeItem = filterItem.Contains(value);
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemPriorityFilter";

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<DssFormat.DssPriorityStatus> filterItem = new List<DssFormat.DssPriorityStatus>();

		#endregion
	}

	/// <summary>
	/// Audio format filter. While filterType is None, every item is kept.
	/// </summary>
	internal sealed class WorkItemAudioFormatFilter
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		internal WorkItemAudioFormatFilter()
		{
		}

		/// <summary>
		/// Create object with option.
		/// </summary>
		/// <param name="opt"></param>
		internal WorkItemAudioFormatFilter(OptionManagement.UsrWcMainWindowListItem opt)
		{
			// Check incoming argument
			if (opt == null || opt.uiEnabled == 0 || opt.uiFilter == 0 ||
				opt.strKind == null || opt.strSpecify == null)
			{
				// Disable instance because of disabling filter setting
				return;
			}
			// Create object from option
			// Extract valid item
			WorkItemFilterType itemFilter = FilterSettingConverter.ToFilterType(opt.strKind);
			if (itemFilter == WorkItemFilterType.None)
			{
				// Invalid setting
				return;
			}
			try
			{
				if (itemFilter == WorkItemFilterType.Selected || itemFilter == WorkItemFilterType.Specified)
				{
					// Get string of value
					string[] valueString = opt.strSpecify.Split(new char[] { ';' });
					// Create value list
					List<AudioFormatInner> valueList = new List<AudioFormatInner>();
					// Create value list
					for (int i = 0; i < valueString.Length; i++)
					{
						// As with process and status, every entry adds a pair unless GetValue
						// throws, so the list is never empty.
						AudioFormatInner pair = new AudioFormatInner();
						// Get format and detail from string
						UtilityLib.AudioFormatString.GetValue(valueString[i], out pair.Format, out pair.Detail);
						// Add set of format and detail
						valueList.Add(pair);
					}
					// Check list accumulation
					if (valueList.Count > 0)
					{
						// Change item filter
						this.filterType = itemFilter;
						// Assign list
						this.filterItem = valueList;
					}
				}
			}
			catch (Exception e)
			{
				FileOperationLib.Log.Logging.Error(className, "Constructor", string.Empty, e);
			}
		}
		#endregion

		#region Internal method

		/// <summary>
		/// Check to include in list item.
		/// </summary>
		/// <param name="format">File format to check including.</param>
		/// <param name="detail">Quality detail to check including.</param>
		/// <returns></returns>
		internal bool IsFiltering(DssFormat.DssFileFormat format, DssFormat.DssQualityDetail detail)
		{
			// Check arguments
			// None argument
			bool includeItem = true;
			// A match needs the same format plus equal channels, quality, bits per sample, bits
			// per second and samples per second. The detail is compared field by field, so any
			// other members of DssQualityDetail do not affect the result.
			switch (filterType)
			{
				case WorkItemFilterType.Selected:
				case WorkItemFilterType.Specified:
					// Clear flag
					includeItem = false;
					// Check each item
					for (int i = 0; i < filterItem.Count; i++)
					{
						// Check to equal format
						if (filterItem[i].Format == format)
						{
							// Get specified detail
							DssFormat.DssQualityDetail specifiedDetail = filterItem[i].Detail;
							// Check to equal detail
							if (specifiedDetail.Channels == detail.Channels &&
								specifiedDetail.Quality == detail.Quality &&
								specifiedDetail.BitsPerSample == detail.BitsPerSample &&
								specifiedDetail.BitsPerSec == detail.BitsPerSec &&
								specifiedDetail.SamplesPerSec == detail.SamplesPerSec)
							{
								// Update flag and break
								includeItem = true;
								break;
							}
						}
					}
					break;
				default:
					break;
			}
			return includeItem;
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// Type of filter.
		/// </summary>
		internal WorkItemFilterType FilterType => filterType;

		#endregion

		#region Private member
		const string className = "WorkItemAudioFormatFilter";

		// Inner structure of format and detail pair
		private struct AudioFormatInner
		{
			// Enum of file format
			internal DssFormat.DssFileFormat Format;
			// Quality detail
			internal DssFormat.DssQualityDetail Detail;
		}

		// Current isntance partner type of filter
		private WorkItemFilterType filterType = WorkItemFilterType.None;

		/// <summary>
		/// Selected item to filter. Multiple for selected item only.
		/// 0..n = ordered value for selected and specified
		/// </summary>
		private List<AudioFormatInner> filterItem = new List<AudioFormatInner>();

		#endregion
	}
}
