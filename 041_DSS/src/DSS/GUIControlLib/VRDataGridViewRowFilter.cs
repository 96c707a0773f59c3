/*
 * Builds a filter over VRDataGridViewRow items from the option items of a list-view settings
 * object, then tests rows against it. Initialize looks up the author column and five other columns
 * by key, builds a text or date filter for each item found, and keeps only those whose FilterType
 * is not None, turning EnablesFilter on when it keeps one. IsFiltering then requires a row to pass
 * every kept filter. The constructor runs Initialize, so a new instance is ready to test rows.
 */
using System;
using System.Reflection;
using OptionManagement;
using DSS.FileOperationLib;

namespace DSS.GUIControlLib
{
    public class VRDataGridViewRowFilter : WorkItemFilter
    {
        /// <summary>
        /// Keys looked up in opt.cntItems; each selects the option item for one column.
        /// </summary>
        private const string keySpeechRecognitionResult = "speech_recognition_result";
        private const string keySpeechRecognitionDetail = "speech_recognition_detail";
        private const string keySpeechRecognitionDate = "speech_recognition_date";
        private const string keyAdaptationStatus = "adaptation_status";
        private const string keyAdaptationDetail = "adaptation_detail";

        /// <summary>
        /// Each filter stays null unless its key is present and its FilterType is not None;
        /// IsFiltering skips null filters.
        /// </summary>
        private WorkItemTextFilter2 filterSpeechRecognitionResult;
        private WorkItemTextFilter2 filterSpeechRecognitionDetail;
        private WorkItemDateTimeFilter filterSpeechRecognitionDate;
        private WorkItemTextFilter2 filterAdaptationStatus;
        private WorkItemTextFilter2 filterAdaptationDetail;

        internal VRDataGridViewRowFilter(UsrWcMainWindowListView opt)
        {
            this.Initialize(opt);
        }

        internal void Initialize(UsrWcMainWindowListView opt)
        {
            // With no options, all filters stay null and EnablesFilter is left as it was, so
            // IsFiltering then depends only on the base-class state.
            if (opt == null ||opt.cntItems == null || opt.cntItems.Count == 0)
            {
                return;
            }

            try
            {
                // The author filter is stored in the inherited FilterAuthor, not in a field of
                // this class.
                if (opt.cntItems.ContainsKey("author"))
                {
                    // The cast throws if the entry is not a UsrWcMainWindowListItem; the catch
                    // below handles it.
                    WorkItemTextFilter2 filter = new WorkItemTextFilter2(
                        (UsrWcMainWindowListItem)opt.cntItems["author"]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        // EnablesFilter is only ever set to true here, and no filter is cleared,
                        // so calling Initialize again adds to earlier settings rather than
                        // replacing them.
                        this.FilterAuthor = filter;
                        this.EnablesFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keySpeechRecognitionResult))
                {
                    WorkItemTextFilter2 filter = new WorkItemTextFilter2(
                        (UsrWcMainWindowListItem)opt.cntItems[keySpeechRecognitionResult]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        this.filterSpeechRecognitionResult = filter;
                        this.EnablesFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keySpeechRecognitionDetail))
                {
                    WorkItemTextFilter2 filter = new WorkItemTextFilter2(
                        (UsrWcMainWindowListItem)opt.cntItems[keySpeechRecognitionDetail]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        this.filterSpeechRecognitionDetail = filter;
                        this.EnablesFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keySpeechRecognitionDate))
                {
                    // The date column uses a date/time filter, which IsFiltering matches against
                    // row.DateTime.
                    WorkItemDateTimeFilter filter = new WorkItemDateTimeFilter(
                        (UsrWcMainWindowListItem)opt.cntItems[keySpeechRecognitionDate]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        this.filterSpeechRecognitionDate = filter;
                        this.EnablesFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyAdaptationStatus))
                {
                    WorkItemTextFilter2 filter = new WorkItemTextFilter2(
                        (UsrWcMainWindowListItem)opt.cntItems[keyAdaptationStatus]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        this.filterAdaptationStatus = filter;
                        this.EnablesFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyAdaptationDetail))
                {
                    WorkItemTextFilter2 filter = new WorkItemTextFilter2(
                        (UsrWcMainWindowListItem)opt.cntItems[keyAdaptationDetail]);

                    if (filter.FilterType != WorkItemFilterType.None)
                    {
                        this.filterAdaptationDetail = filter;
                        this.EnablesFilter = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Filters built before the exception stay assigned, so a failure partway leaves a
                // partial filter that IsFiltering still applies.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// Returns true when the row passes. A null row always fails, and with EnablesFilter off
        /// every non-null row passes.
        /// </summary>
        internal bool IsFiltering(VRDataGridViewRow row)
        {
            if (row == null)
            {
                return false;
            }

            if (!this.EnablesFilter)
            {
                return true;
            }

            // Checks run in field order and stop at the first failure. For example, with author
            // and recognition-result filters set, a row that matches the author but not the result
            // passes here and is rejected at the next check.
            if (this.FilterAuthor != null && !this.FilterAuthor.IsFiltering(row.Author))
            {
                return false;
            }

            if (this.filterSpeechRecognitionResult != null &&
                !this.filterSpeechRecognitionResult.IsFiltering(row.SpeechRecognitionResult))
            {
                return false;
            }

            if (this.filterSpeechRecognitionDetail != null &&
                !this.filterSpeechRecognitionDetail.IsFiltering(row.SpeechRecognitionDetail))
            {
                return false;
            }

            if (this.filterSpeechRecognitionDate != null &&
                !this.filterSpeechRecognitionDate.IsFiltering(row.DateTime))
            {
                return false;
            }

            if (this.filterAdaptationStatus != null &&
                !this.filterAdaptationStatus.IsFiltering(row.AdaptationStatusString))
            {
                return false;
            }

            if (this.filterAdaptationDetail != null &&
                !this.filterAdaptationDetail.IsFiltering(row.AdaptationDetail))
            {
                return false;
            }

            // Reached only when every non-null filter accepted its column value.
            return true;
        }
    }
}
