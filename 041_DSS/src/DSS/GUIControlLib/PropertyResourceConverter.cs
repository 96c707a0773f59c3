/*
 * Builds the property-grid entries for a dictation, document or log property page, and builds the
 * clipboard text listing those entries. GetProperties reads the page's read-only flags into each
 * property's ColumnTypeAttribute and filters properties against the dictation list view settings
 * loaded at construction. It wraps each kept property in a resource descriptor matching the page
 * type, then may lock the option-item entry. SetClipData turns a descriptor collection into lines
 * sorted alphabetically or by category, and expands a marker line into the dictation's option
 * items. A second converter wraps a string property's sub-properties with the page's overall
 * read-only flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.GUIResourceLib;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace DSS.GUIControlLib
{

    public class PropertyResourceConverter : TypeConverter
    {
        /// <summary>
        /// Orders descriptors by display name for the alphabetical clipboard layout.
        /// </summary>
        private class PropertyComparerByDisplayName : IComparer<PropertyDescriptor>
        {
            #region IComparer<PropertyDescriptor> メンバ

            int IComparer<PropertyDescriptor>.Compare(PropertyDescriptor x, PropertyDescriptor y)
            {

                // Null descriptors sort before any non-null one; two nulls count as equal.
                if (x == null && y == null)
                {
                    return 0;
                }
                if (x == null)
                {
                    return -1;
                }
                if (y == null)
                {
                    return 1;
                }
                // Uses the culture-sensitive string CompareTo, so the order follows the current
                // culture.
                return x.DisplayName.CompareTo(y.DisplayName);
            }
            #endregion
        }

        /// <summary>
        /// Per-column display switches: ColumnDisplayCheck and CreateOptionCopyString treat a value
        /// of 1 as shown.
        /// </summary>
        private OptionManagement.UsrWcDictationListViewProperty dictationListPropertyData = null;

        public PropertyResourceConverter()
        {
            // The settings reference is taken once here and used by every later call on this
            // converter.
            dictationListPropertyData = UtilDataManager.GetInstance().UsrDictationListViewProperty;
        }

        private bool gridViewSelectable = true;

        public bool ViewSelectable
        {
            set
            {
                this.gridViewSelectable = value;
            }
        }

        /// <summary>
        /// Chooses the descriptor subclass by the instance's page type, falling back to the plain
        /// resource descriptor for any other page.
        /// </summary>
        private PropertyResourceDescriptor CreatePropertyResourceDescriptor(PropertyDescriptor desc, Object instance)
        {
            PropertyResourceDescriptor ret = null;
            if (instance is DictationFilePropertyPage)
            {
                ret = new DictationPropertyResourceDescriptor(desc, instance as PropertyPage);
            }
            else if (instance is DocumentFilePropertyPage)
            {
                ret = new DocumentPropertyResourceDescriptor(desc, instance as PropertyPage);
            }
            else if (instance is LogFilePropertyPage)
            {
                ret = new LogPropertyResourceDescriptor(desc, instance as PropertyPage);
            }
            else
            {
                ret = new PropertyResourceDescriptor(desc, instance as PropertyPage);
            }
            return ret;
        }


        /*********************
         *プロパティグリッドの項目を設定
         ********************/
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object instance, Attribute[] filters)
        {
            PropertyDescriptorCollection ret = new PropertyDescriptorCollection(null);
            PropertyPage propertyPage = null;
            bool readOnly = false;
            bool processStatusEnable = true;
            bool fileNameReadOnly = false; //ファイル名ロック解除
            bool LockReadOnly = false;	//音声ファイルロック解除
            //プロパティグリッド用情報が設定されていない項目が見つかった場合
            string columNumber = GUIResourceLib.Glossary.GetString(1043);

            // Non-page instances keep the defaults: editable, process status enabled, file name
            // unlocked.
            if (instance is PropertyPage)
            {
                propertyPage = instance as PropertyPage;
                readOnly = propertyPage.ReadOnly;
                processStatusEnable = propertyPage.ProcessStatusEnable;
                fileNameReadOnly = propertyPage.FileNameReadOnly;
                LockReadOnly = propertyPage.LockReadOnly;
            }

            // true makes TypeDescriptor skip any custom type descriptor on the instance, which
            // avoids asking this converter again.
            PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties(instance, filters, true);
            foreach (PropertyDescriptor d in propDesc)
            {
                ColumnTypeAttribute columnAttribute = (ColumnTypeAttribute)d.Attributes[typeof(ColumnTypeAttribute)];
                if (columnAttribute != null)
                {
                    // The attribute object itself is modified, so the page-wide flag is applied
                    // first and the column-specific rules below override it.
                    columnAttribute.ReadOnly = readOnly;
                    // Process status is locked when the page disables it, even on an otherwise
                    // editable page.
                    if (columnAttribute.ColumnType == GeneralDataGridView.ColumnType.ProcessStatus && !processStatusEnable)
                    {
                        columnAttribute.ReadOnly = true;
                    }

                    //FileNameReadOnly
                    if (columnAttribute.ColumnType == GeneralDataGridView.ColumnType.FileName)
                    {
                        if (fileNameReadOnly == true)
                        {
                            columnAttribute.ReadOnly = true;
                        }
                    }//ここまで

                    //LockReadOnly
                    if (columnAttribute.ColumnType == GeneralDataGridView.ColumnType.Locked
                        && LockReadOnly == false)
                    {
                        columnAttribute.ReadOnly = true;
                    }

                    // Comment stays editable even when the whole page is read-only.
                    if (columnAttribute.ColumnType == GeneralDataGridView.ColumnType.Comment)
                    {
                        columnAttribute.ReadOnly = false;
                    }
                    //ここまで
                }
                // Built for every property, but used only when the entry is not one of the named
                // ones replaced below.
                PropertyResourceDescriptor pDesc = CreatePropertyResourceDescriptor(d, instance);
                // A property is listed when the page does not filter by view settings, or its
                // column is switched on, or it has no column attribute or is the Sender column
                // while the sender setting is non-zero on a DictationPropertyPageForDMSRCommon
                // page (&& binds tighter than ||). For example, Sender with setting 0 is hidden;
                // with 1 it passes ColumnDisplayCheck; with 2 it is shown only on a DMSRCommon
                // page.
                if (!propertyPage.SelectableViewValue
                    || ColumnDisplayCheck(d) == 1
                    || (columnAttribute == null
                        || columnAttribute.ColumnType == GeneralDataGridView.ColumnType.Sender) &&
                        (dictationListPropertyData.uiEmailFtpSenderDate != 0 &&
                        propertyPage is DSS.GUIControlLib.Property.DictationPropertyPageForDMSRCommon))
                {
                    if (instance is DictationFilePropertyPage)
                    {
                        //DictationにOptionItemがなければ表示しない
                        if (pDesc.PropertyType == typeof(DictationOptionItemProperty)
                            && propertyPage.SelectableViewValue
                            && CreateOptionCopyString(instance).Count <= 0)
                        {
                            // When filtering is active and no option item would produce a line,
                            // the option-item entry is dropped entirely.
                            continue;
                        }

                        // These eight named properties get a fresh descriptor whose
                        // ReadOnlyAttribute equals the data-loss-prevention switch, so they are
                        // read-only exactly when that feature is on.
                        if (d.Name == "FileName"
                            || d.Name == "Locked"
                            || d.Name == "PriorityLevel"
                            || d.Name == "Priority"
                            || d.Name == "Author"
                            || d.Name == "WorkType"
                            || d.Name == "Comment"
                            || d.Name == "ProcessStatus")
                        {
                            DictationFilePropertyPage dictPage = instance as DictationFilePropertyPage;
                            bool datalossPrevention = false;
                            if (UtilityLib.DataLossPrevention.Enables)
                            {
                                datalossPrevention = true;
                            }
                            PropertyDescriptor allowDesc = TypeDescriptor.CreateProperty(
                                d.ComponentType, d, new Attribute[] { 
                                    new System.ComponentModel.ReadOnlyAttribute(datalossPrevention) }) as PropertyDescriptor;
                            // Added in place of pDesc, not alongside it.
                            PropertyResourceDescriptor newPropertyResourceDesc = new DictationPropertyResourceDescriptor(allowDesc, dictPage);
                            ret.Add(newPropertyResourceDesc);
                        }
                        else
                        {
                            ret.Add(pDesc);
                        }
                    }
                    else
                    {
                        ret.Add(pDesc);
                    }
                }
            }


            // Second pass over the descriptors already chosen: option items follow the WorkType
            // column's read-only state.
            if (instance is DictationFilePropertyPage)
            {
                /*Property上の特殊条件：WorkType(ワークタイプ)のReadOnlyがする場合は
                 *OptionItemのValueもReadOnlyにする
                 */
                bool uiJobDataWorkTypeReadOnly = false;
                PropertyResourceDescriptor OptionItemDesc = null;
                // If several option-item descriptors exist, the last one found is the one
                // adjusted.
                foreach (PropertyResourceDescriptor desc in ret)
                {
                    ColumnTypeAttribute columnAttribute = (ColumnTypeAttribute)desc.Attributes[typeof(ColumnTypeAttribute)];
                    if (columnAttribute != null)
                    {
                        if (columnAttribute.ColumnType == GeneralDataGridView.ColumnType.WorkType)
                        {
                            // Reads the flag written in the first pass, including the page-wide
                            // read-only setting.
                            uiJobDataWorkTypeReadOnly = columnAttribute.ReadOnly;
                        }
                    }
                    if (desc.PropertyType == typeof(DictationOptionItemProperty))
                    {
                        OptionItemDesc = desc;
                    }

                }
                {
                    // 防止機能が有効な場合もOptionItemをReadonlyにする
                    bool LossPreventionReadOnly = false;
                    if (UtilityLib.DataLossPrevention.Enables)
                    {
                        LossPreventionReadOnly = true;
                    }


                    // Both the descriptor and the value object it returns are marked read-only, so
                    // the nested items cannot be edited either.
                    if (OptionItemDesc != null && (uiJobDataWorkTypeReadOnly == true || LossPreventionReadOnly == true))
                    {
                        OptionItemDesc.ReadOnly = true;
                        DictationOptionItemProperty dicOIP = (DictationOptionItemProperty)OptionItemDesc.GetValue(instance);
                        if (dicOIP != null)
                        {
                            dicOIP.ReadOnly = true;
                        }
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Stores the text on the page's ClipboardData, in the same order as the grid's current
        /// sort mode.
        /// </summary>
        protected void SetClipData(PropertyDescriptorCollection properies, Object instance)
        {
            // Indent for option lines printed under the job-data heading.
            const string newLineIndent = "  ";
            string newLine = System.Environment.NewLine;
            string jobDataColumnCategory = Glossary.GetString(1034);
            // Must match the marker built in both list builders, or the option items will not be
            // expanded.
            string optionItemInsertPoint = jobDataColumnCategory + "(OptionItemInsertPoint!)";
            List<string> properiesClipList = new List<string>();
            StringBuilder strBld = new StringBuilder();

            if (((PropertyPage)instance).PropertySort == PropertySort.Alphabetical)
            {
                properiesClipList = GetClipCopyDataListByAlphabetSort(properies, instance);
            }
            else
            {
                properiesClipList = GetClipCopyDataListByCategorySort(properies, instance);
            }

            // Built up front and inserted in one block wherever the marker line appears.
            List<string> optionClipList = CreateOptionCopyString(instance);

            foreach (string line in properiesClipList)
            {
                if (line != null)
                {
                    // The marker line becomes the bare category heading followed by one indented
                    // "Name: Id" line per shown option.
                    if (line == optionItemInsertPoint)
                    {
                        strBld.Append(jobDataColumnCategory);
                        strBld.Append(newLine);

                        foreach (string optionStr in optionClipList)
                        {
                            strBld.Append(newLineIndent);
                            strBld.Append(optionStr);
                            strBld.Append(newLine);
                        }
                    }
                    else
                    {
                        strBld.Append(line);
                        strBld.Append(newLine);
                    }
                }
            }
            ((PropertyPage)instance).ClipboardData = strBld.ToString();
        }

        /// <summary>
        /// Groups lines by Category and orders the groups by category name. Within a group the
        /// lines keep their collection order. For example, categories "B" then "A" come out as A's
        /// lines followed by B's.
        /// </summary>
        private List<string> GetClipCopyDataListByCategorySort(PropertyDescriptorCollection properies, Object instance)
        {
            string jobDataColumnCategory = Glossary.GetString(1034);
            Dictionary<string, List<string>> sortList = new Dictionary<string, List<string>>();
            string line = string.Empty;
            List<string> ret = new List<string>();
            ColumnTypeAttribute columnType = null;

            foreach (PropertyDescriptor prop in properies)
            {
                // The job-data entry becomes a marker, not a "Name: value" line, so SetClipData
                // can replace it.
                if (prop.DisplayName == jobDataColumnCategory)
                {
                    line = jobDataColumnCategory + "(OptionItemInsertPoint!)";
                }
                else
                {
                    line = prop.DisplayName + ": ";

                    // A null value, or a property without ColumnTypeAttribute, leaves just
                    // "DisplayName: " with nothing after it.
                    if (prop.GetValue(instance) != null)
                    {
                        columnType = (ColumnTypeAttribute)prop.Attributes[typeof(ColumnTypeAttribute)];
                        if (columnType != null)
                        {
                            line += CreateCopyString((PropertyResourceDescriptor)prop, columnType, instance);
                        }
                    }
                }

                if (!sortList.ContainsKey(prop.Category))
                {
                    sortList.Add(prop.Category, new List<string>());
                }
                sortList[prop.Category].Add(line);
            }
            // SortedDictionary orders the keys with the default string comparer.
            SortedDictionary<string, List<string>> sortDic = new SortedDictionary<string, List<string>>(sortList);

            foreach (string key in sortDic.Keys)
            {
                if (sortDic[key] != null)
                {
                    ret.AddRange(sortDic[key]);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same line format as the category layout, but ordered purely by display name across all
        /// categories.
        /// </summary>
        private List<string> GetClipCopyDataListByAlphabetSort(PropertyDescriptorCollection properies, Object instance)
        {
            string jobDataColumnCategory = Glossary.GetString(1034);
            string line = string.Empty;
            List<string> ret = new List<string>();
            ColumnTypeAttribute columnType = null;
            PropertyDescriptor[] propList = new PropertyDescriptor[properies.Count];
            properies.CopyTo(propList, 0);

            // Sorts the copy, leaving the collection itself in its original order.
            Array.Sort(propList, new PropertyComparerByDisplayName());

            foreach (PropertyDescriptor prop in propList)
            {
                if (prop.DisplayName == jobDataColumnCategory)
                {
                    line = jobDataColumnCategory + "(OptionItemInsertPoint!)";
                }
                else
                {
                    line = prop.DisplayName + ": ";

                    if (prop.GetValue(instance) != null)
                    {
                        columnType = (ColumnTypeAttribute)prop.Attributes[typeof(ColumnTypeAttribute)];
                        if (columnType != null)
                        {
                            line += CreateCopyString((PropertyResourceDescriptor)prop, columnType, instance);
                        }
                    }
                }

                ret.Add(line);
            }

            return ret;
        }

        /// <summary>
        /// Yields "Name: Id" for each option whose matching switch among the ten
        /// uiJobDataOptionItem settings is 1 and whose name is non-empty. Options are matched to
        /// switches by position.
        /// </summary>
        private List<string> CreateOptionCopyString(Object instance)
        {
            // Option項目
            List<string> ret = new List<string>();
            string strBuf = "";
            int iCnt = 0;
            // Index 0 holds the switch for the first option, so iCnt must advance for every
            // option, including skipped ones.
            List<uint> optionDisplayState = new List<uint>();

            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem1);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem2);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem3);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem4);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem5);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem6);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem7);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem8);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem9);
            optionDisplayState.Add(dictationListPropertyData.uiJobDataOptionItem10);
            try
            {
                DssFormat.DssOptionItem[] options = null;

                if (instance is DictationFilePropertyPage)
                {

                    DictationFilePropertyPage ret1 = instance as DictationFilePropertyPage;
                    if (ret1.Options != null)
                    {
                        options = ret1.Options.Options;
                    }
                }
                else if (instance is DocumentFilePropertyPage)
                {
                    DocumentFilePropertyPage ret2 = instance as DocumentFilePropertyPage;
                    if (ret2.Options != null)
                    {
                        options = ret2.Options.Options;
                    }
                }
                else
                {
                    // Only dictation and document pages carry options; any other page gets an
                    // empty list.
                    return ret;
                }

                if (options == null)
                {
                    return ret;
                }

                foreach (DssFormat.DssOptionItem option in options)
                {
                    // A switch value other than 1 hides that option, for example 0 or 2.
                    if (optionDisplayState[iCnt] != 1)
                    {
                        iCnt++;
                        continue;
                    }

                    // Unnamed options are skipped but still consume their switch position.
                    if (option.Name == null || option.Name == "")
                    {
                        iCnt++;
                        continue;
                    }

                    // For example, an option named "Dept" with Id "A1" gives "Dept: A1".
                    strBuf += option.Name;
                    strBuf = strBuf + ": " + option.Id;

                    ret.Add(strBuf);
                    strBuf = "";
                    iCnt++;

                }
            }
            catch (Exception)
            {

            }


            return ret;
        }

        /// <summary>
        /// Tells the grid this converter supplies its own property list through GetProperties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Returns the display switch for the descriptor's column; the caller shows the column only
        /// when the result is exactly 1.
        /// </summary>
        private uint ColumnDisplayCheck(PropertyDescriptor objItem)
        {
            if (objItem == null)
            {
                // A missing descriptor or one without a column attribute counts as shown.
                return 1;
            }
            ColumnTypeAttribute columnAttribute = (ColumnTypeAttribute)objItem.Attributes[typeof(ColumnTypeAttribute)];
            if (columnAttribute == null)
            {
                return 1;
            }
            uint ret = 1;
            switch (columnAttribute.ColumnType)
            {
                case GeneralDataGridView.ColumnType.AudioFormat:
                    ret = dictationListPropertyData.uiGeneralAudioFormat;
                    break;
                case GeneralDataGridView.ColumnType.Author:
                    ret = dictationListPropertyData.uiJobDataAuthor;
                    break;
                case GeneralDataGridView.ColumnType.BackupedDate:
                    ret = dictationListPropertyData.uiProcessInformationBackupedDate;
                    break;
                case GeneralDataGridView.ColumnType.Comment:
                    ret = dictationListPropertyData.uiJobDataComment;
                    break;
                case GeneralDataGridView.ColumnType.Completed:
                    ret = dictationListPropertyData.uiGeneralCompleted;
                    break;
                case GeneralDataGridView.ColumnType.Created:
                    ret = dictationListPropertyData.uiGeneralCreated;
                    break;
                case GeneralDataGridView.ColumnType.DeletedDate:
                    ret = dictationListPropertyData.uiProcessInformationDeletedDate;
                    break;
                case GeneralDataGridView.ColumnType.Document:
                    ret = dictationListPropertyData.uiTranscriptionDocument;
                    break;
                case GeneralDataGridView.ColumnType.Downloaded:
                    ret = dictationListPropertyData.uiProcessInformationDownloaded;
                    break;
                case GeneralDataGridView.ColumnType.DSSLicense:
                    ret = dictationListPropertyData.uiGeneralDssLicense;
                    break;
                case GeneralDataGridView.ColumnType.Encrypted:
                    ret = dictationListPropertyData.uiGeneralEncrypted;
                    break;
                case GeneralDataGridView.ColumnType.FileFormat:
                    ret = dictationListPropertyData.uiGeneralFileFormat;
                    break;
                case GeneralDataGridView.ColumnType.FileName:
                    ret = dictationListPropertyData.uiGeneralFileName;
                    break;
                case GeneralDataGridView.ColumnType.FileSize:
                    ret = dictationListPropertyData.uiGeneralFileSize;
                    break;
                case GeneralDataGridView.ColumnType.Forworded:
                    ret = dictationListPropertyData.uiEmailFtpForwardedDate;
                    break;
                case GeneralDataGridView.ColumnType.InstructionComment:
                    ret = dictationListPropertyData.uiGeneralInstructionComment;
                    break;
                case GeneralDataGridView.ColumnType.Jobnumber:
                    ret = dictationListPropertyData.uiJobDataJobNumber;
                    break;
                case GeneralDataGridView.ColumnType.Length:
                    ret = dictationListPropertyData.uiGeneralLength;
                    break;
                case GeneralDataGridView.ColumnType.Location:
                    ret = dictationListPropertyData.uiGeneralLocation;
                    break;
                case GeneralDataGridView.ColumnType.Locked:
                    ret = dictationListPropertyData.uiGeneralLocked;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem1:
                    ret = dictationListPropertyData.uiJobDataOptionItem1;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem2:
                    ret = dictationListPropertyData.uiJobDataOptionItem2;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem3:
                    ret = dictationListPropertyData.uiJobDataOptionItem3;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem4:
                    ret = dictationListPropertyData.uiJobDataOptionItem4;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem5:
                    ret = dictationListPropertyData.uiJobDataOptionItem5;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem6:
                    ret = dictationListPropertyData.uiJobDataOptionItem6;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem7:
                    ret = dictationListPropertyData.uiJobDataOptionItem7;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem8:
                    ret = dictationListPropertyData.uiJobDataOptionItem8;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem9:
                    ret = dictationListPropertyData.uiJobDataOptionItem9;
                    break;
                case GeneralDataGridView.ColumnType.OptionItem10:
                    ret = dictationListPropertyData.uiJobDataOptionItem10;
                    break;
                case GeneralDataGridView.ColumnType.OriginalLocation:
                    ret = dictationListPropertyData.uiProcessInformationOriginalLocation;
                    break;
                case GeneralDataGridView.ColumnType.Priority:
                    ret = dictationListPropertyData.uiJobDataPriority;
                    break;
                case GeneralDataGridView.ColumnType.PriorityLevel:
                    ret = dictationListPropertyData.uiJobDataPriorityLevel;
                    break;
                case GeneralDataGridView.ColumnType.ProcessStatus:
                    ret = dictationListPropertyData.uiProcessInformationProcessStatus;
                    break;
                case GeneralDataGridView.ColumnType.ReceivedDate:
                    ret = dictationListPropertyData.uiEmailFtpReceivedDate;
                    break;
                case GeneralDataGridView.ColumnType.Receiver:
                    ret = dictationListPropertyData.uiEmailFtpReceiver;
                    break;
                case GeneralDataGridView.ColumnType.Sender:
                    ret = dictationListPropertyData.uiEmailFtpSenderDate;
                    break;
                case GeneralDataGridView.ColumnType.SentDate:
                    ret = dictationListPropertyData.uiEmailFtpSentDate;
                    break;
                case GeneralDataGridView.ColumnType.TranscriptionCompleted:
                    ret = dictationListPropertyData.uiTranscriptionTranscriptionCompleted;
                    break;
                case GeneralDataGridView.ColumnType.Transcriptionist:
                    ret = dictationListPropertyData.uiTranscriptionTranscriptionist;
                    break;
                case GeneralDataGridView.ColumnType.TranscriptionStarted:
                    ret = dictationListPropertyData.uiTranscriptionTranscriptionStarted;
                    break;
                case GeneralDataGridView.ColumnType.VoiceRecognition:
                    ret = dictationListPropertyData.uiProcessInformationVoiceRecognition;
                    break;
                case GeneralDataGridView.ColumnType.WorkType:
                    ret = dictationListPropertyData.uiJobDataWorkType;
                    break;
                // Column types not listed here keep 1 and are therefore always shown.
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Formats one value for the clipboard: process status as "Process/Status" enum names,
        /// DateTime.MinValue as empty text, and anything else through ToString.
        /// </summary>
        private string CreateCopyString(PropertyResourceDescriptor objItem, ColumnTypeAttribute attributeType, Object instance)
        {
            string ret = "";
            if (attributeType.ColumnType == GeneralDataGridView.ColumnType.ProcessStatus)
            {
                List<int> status = new List<int>();
                // The process status value is a comma-separated pair of integers. For example,
                // "2,1" splits into process 2 and status 1.
                string[] splitText = objItem.GetValue(instance).ToString().Split(',');
                foreach (string element in splitText)
                {
                    // Empty pieces are skipped, so a trailing comma does not produce a parse of an
                    // empty string.
                    if (element != null && element.Length != 0)
                    {
                        status.Add(int.Parse(element));
                    }
                }
                // Each number is cast to its enum and named. A number with no defined enum member
                // prints as the number itself.
                splitText[0] = ((DictationProcess)status[0]).ToString();
                splitText[1] = ((DictationStatus)status[1]).ToString();
                ret = splitText[0] + "/" + splitText[1];
            }
            else if (objItem.GetValue(instance) is DateTime &&
                (DateTime)objItem.GetValue(instance) == DateTime.MinValue)
            {
                // An unset date is copied as blank instead of the minimum date.
                ret = "";
            }
            else
            {
                ret = objItem.GetValue(instance).ToString();
            }
            return ret;
        }

    }

    /// <summary>
    /// Type converter for string-valued properties that also exposes sub-properties. Every
    /// sub-property takes the owning page's overall read-only flag.
    /// </summary>
    public class PropertyResourceStringConverter : StringConverter
    {
        public PropertyResourceStringConverter() :
            base()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object instance, Attribute[] filters)
        {
            PropertyDescriptorCollection ret = new PropertyDescriptorCollection(null);
            bool readOnly = false;
            PropertyPage propertyPage = instance as PropertyPage;
            if (propertyPage != null)
            {
                readOnly = propertyPage.ReadOnly;
            }
            // Unlike PropertyResourceConverter, no view-setting filter or column-specific rules
            // are applied here.
            PropertyDescriptorCollection propDesc = base.GetProperties(context, instance, filters);
            if (propDesc != null)
            {
                foreach (PropertyDescriptor d in propDesc)
                {
                    ColumnTypeAttribute columnAttribute = (ColumnTypeAttribute)d.Attributes[typeof(ColumnTypeAttribute)];
                    if (columnAttribute != null)
                    {
                        // The page-wide flag overwrites the column attribute without any
                        // per-column exceptions.
                        columnAttribute.ReadOnly = readOnly;
                    }
                    PropertyResourceDescriptor r = new PropertyResourceDescriptor(d, propertyPage);
                    // Set on the descriptor as well, so the grid honours it even for properties
                    // without a column attribute.
                    r.ReadOnly = readOnly;
                    ret.Add(r);
                }
            }
            return ret;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Returns null, so no standard value list is supplied to the grid.
            return null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
