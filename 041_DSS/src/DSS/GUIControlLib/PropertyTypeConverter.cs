/*
 * Supplies the TypeConverter and PropertyDescriptor classes a property grid uses to show settings
 * pages with glossary text, drop-down choices and a set row order. The simple converters return
 * fixed lists of GUIResourceLib.Glossary strings, or map bool values to and from two glossary
 * strings. The expandable converters build a page's child rows by wrapping each base
 * PropertyDescriptor in a PropertyResourceDescriptor. Along the way they drop unused option-item
 * rows and pass the page's read-only flag to each row, either on its ColumnTypeAttribute or as an
 * added ReadOnlyAttribute. The descriptor then looks up name, description and category in the
 * glossary, falling back to the wrapped descriptor's own text. The sortable converters reorder
 * those rows by fixed name lists, but only when the page is shown by category.
 */
using OptionManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
#region bool型コンバーター
/// <summary>
/// bool型コンバータ
/// </summary>
internal class BoolConverter : StringConverter
{
    #region 型変換可能か
    /// <summary>
    /// 型が変換可能かどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="destinationType">変換先型</param>
    /// <returns>true：変換可能 false：変換不可</returns>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // bool型ならOK
        if (destinationType == typeof(bool))
        {
            return true;
        }
        // Every target type other than bool is decided by StringConverter's own rules.
        return base.CanConvertTo(context, destinationType);
    }

    #endregion

    #region 型から変換可能か
    /// <summary>
    /// 型から変換可能かどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="sourceType">変換元型</param>
    /// <returns>true：変換可能 false：変換不可</returns>
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        //文字列ならOK
        if (sourceType == typeof(string))
        {
            // String input is what the grid sends back when an entry is picked or text is typed;
            // ConvertFrom below turns it into a bool.
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    #endregion

    #region string型への変換
    /// <summary>
    /// string型への変換
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="culture"></param>
    /// <param name="value">文字列</param>
    /// <param name="destinationType">必要は無いが、元に合わせて</param>
    /// <returns>文字列</returns>
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
        // bool型なら
        if (destinationType == typeof(string) && value is bool)
        {
            // trueならば “アクティブ”
            // falseならば “非アクティブ”を返して表示
            if (!(bool)value)
            {
                // A false value is shown as glossary string 1271 and a true value as 1270.
                // ConvertFrom accepts these same strings, so text produced here converts back to
                // the bool it came from.
                return GUIResourceLib.Glossary.GetString(1271);
            }
            else
            {
                return GUIResourceLib.Glossary.GetString(1270);
            }
        }
        // Non-bool values, or targets other than string, are left to StringConverter.
        return base.ConvertTo(context, culture, value, destinationType);
    }

    #endregion

    #region bool型への変換
    /// <summary>
    /// bool型への変換
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="culture"></param>
    /// <param name="value">文字列</param>
    /// <returns>bool型</returns>
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
        //文字列なら
        if (value is string)
        {
            // Matching is exact and case-sensitive. "True" and "False" are the texts bool.ToString
            // gives, and the glossary strings are the ones ConvertTo shows, so either form of a
            // value is accepted.
            string val = value.ToString();
            //文字列がbool型に変換できないならExceptionを投げる
            if (val == "True" || val == GUIResourceLib.Glossary.GetString(1270))
            {
                return true;
            }
            else if (val == "False" || val == GUIResourceLib.Glossary.GetString(1271))
            {
                return false;
            }
            else
            {
                // Any other text, such as "true" in lower case or an empty string, fails here with
                // an ArgumentException that carries the text, rather than being mapped to a
                // default.
                throw new ArgumentException("文字列 /" + val + "/をbool型に変換できません。");
            }
        }
        // Non-string input goes to StringConverter unchanged.
        return base.ConvertFrom(context, culture, value);
    }

    #endregion

    #region 適用リストを返す
    /// <summary>
    /// trueならば "Active"
    /// falseならば "Inactive"を適用リストとして返す
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns></returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // The list holds bool values, not text. The grid displays each entry through ConvertTo, so
        // the drop-down shows the two glossary strings, with true first.
        return new TypeConverter.StandardValuesCollection(new bool[] { true, false });
    }
    #endregion

    #region コンボボックスで選択できるようにする
    /// <summary>
    /// コンボボックスで選んだ場合に、変換を許すかどうか
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
    {
        // Without this, the grid would not offer the drop-down built from GetStandardValues at
        // all.
        return true;
    }

    /// <summary>
    /// ドロップダウンを固定するか（trueは固定、falseはテキストボックス使用可能）
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
    {
        // Exclusive means only the two listed values can be chosen; the user picks from the list
        // rather than typing text.
        return true;
    }
    #endregion
}
#endregion

/// <summary>
/// 実行前、実行後のコンボボックス項目を生成する
/// </summary>
/// <remarks>
/// 文字リソースを使っているため、基本動作（コレクションエディタで固定）のように英単語を使えない。
/// そのため、TypeConverterを使って対処する必要がある。
/// </remarks>
internal class PathSettingConverter : StringConverter
{
    /// <summary>
    /// Built once from two glossary strings when the type is first used; every GetStandardValues
    /// call returns this same collection instance.
    /// </summary>
    private static TypeConverter.StandardValuesCollection pathCommands = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(2242), GUIResourceLib.Glossary.GetString(2248) });

    /// <summary>
    /// コンテキスト情報から、コンボボックスで表示する項目のリストを返す。
    /// 独自ルールで返したい場合はオーバーライドすること。
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>コンボボックスで表示する項目</returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // コンボボックスの項目
        return pathCommands;
    }

    /// <summary>
    /// GUI編集を可能にするかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:ドロップダウンリスト編集可能 false:ドロップダウンボタン編集不可能</returns>
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
        // Turns on the drop-down that shows the two fixed entries.
        return true;
    }

    /// <summary>
    /// ドロップダウンリストを限定するかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:プロパティ提供リスト以外は使えない false:プロパティ提供リストに限定しない</returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        // Not exclusive: the user may pick one of the two entries or type any other text, which
        // StringConverter keeps as the string value.
        return false;
    }
}

/// <summary>
/// Marks its list as exclusive, but keeps StringConverter's defaults for whether a list is offered
/// and what it holds.
/// </summary>
internal class NoInputConverter : StringConverter
{
    /// <summary>
    /// ドロップダウンリストを限定するかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:プロパティ提供リスト以外は使えない false:プロパティ提供リストに限定しない</returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        // Returning true tells the grid that text outside the standard values is not to be
        // accepted.
        return true;
    }
}

/// <summary>
/// 優先度コンバーター
/// </summary>
public class PriorityConverter : PropertyResourceStringConverter
{
    /// <summary>
    /// コンテキスト情報から、コンボボックスで表示する項目のリストを返す。
    /// 独自ルールで返したい場合はオーバーライドすること。
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>コンボボックスで表示する項目</returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // The column kind is read from the row's ColumnTypeAttribute, which is reachable only
        // through a PropertyResourceDescriptor. A null context or any other descriptor leaves the
        // list to PropertyResourceStringConverter.
        PropertyResourceDescriptor descriptor = null;
        if (context != null)
        {
            descriptor = context.PropertyDescriptor as PropertyResourceDescriptor;
        }

        // Descriptorがnull または 想定のクラスでない場合
        if (descriptor == null)
        {
            return base.GetStandardValues(context);
        }

        // The attribute is cast and used at once, so a PropertyResourceDescriptor reaching this
        // point is expected to carry a ColumnTypeAttribute.
        ColumnTypeAttribute ct = (ColumnTypeAttribute)descriptor.Attributes[typeof(ColumnTypeAttribute)];
        TypeConverter.StandardValuesCollection returnValue = null;
        // Each handled column gets a fresh two-entry list. For example, a Locked column offers
        // glossary strings 1270 then 1271, the same pair BoolConverter shows for true and false.
        switch (ct.ColumnType)
        {
            // 優先度の場合
            case GeneralDataGridView.ColumnType.Priority:
                returnValue = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(1129), GUIResourceLib.Glossary.GetString(1090) });
                break;
            // 音声コメントの場合
            case GeneralDataGridView.ColumnType.InstructionComment:
                returnValue = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(1270), GUIResourceLib.Glossary.GetString(1271) });
                break;
            // 暗号の場合
            case GeneralDataGridView.ColumnType.Encrypted:
                returnValue = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(1270), GUIResourceLib.Glossary.GetString(1271) });
                break;
            // ロックの場合
            case GeneralDataGridView.ColumnType.Locked:
                returnValue = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(1270), GUIResourceLib.Glossary.GetString(1271) });
                break;
            // 音声認識の場合
            case GeneralDataGridView.ColumnType.VoiceRecognition:
                returnValue = new TypeConverter.StandardValuesCollection(new string[] { GUIResourceLib.Glossary.GetString(1270), GUIResourceLib.Glossary.GetString(1271) });
                break;
        }
        // Column kinds not listed in the switch leave returnValue null and fall back to the base
        // list.
        if (returnValue != null)
        {
            return returnValue;
        }

        return base.GetStandardValues(context);
    }
}

#region フォーマット変換コンバーター

/// <summary>
/// フォーマット変換コンバーター（パス設定）
/// </summary>
public class FormatConversionConverter : PropertyFolderResourceExpandableConverter
{
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
    {
        // Conversion is left entirely to the inherited ExpandableObjectConverter behaviour of
        // PropertyFolderResourceExpandableConverter.
        return base.ConvertTo(context, culture, value, destType);
    }
}

/// <summary>
/// フォーマット変換コンバーター（背景SR）
/// </summary>
public class BackgroundSRConverter : PropertyFolderResourceExpandableConverter
{
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
    {
        // Same delegation as FormatConversionConverter: the base decides the text shown for the
        // collapsed row.
        return base.ConvertTo(context, culture, value, destType);
    }
}

/// <summary>
/// フォーマット変換コンバーター（順応自動ルーティング）
/// </summary>
public class AdaptationAutoRoutingConverter : PropertyFolderResourceExpandableConverter
{
}

/// <summary>
/// フォーマット部・ファイルフォーマットコンバーター
/// ・フォーマット変換コンバーター（パス設定）
/// </summary>
public class FileFormatConverter : PropertyResourceStringConverter
{

    /// <summary>
    /// コンテキスト情報から、コンボボックスで表示する項目のリストを返す。
    /// 独自ルールで返したい場合はオーバーライドすること。
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>コンボボックスで表示する項目</returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // コンボボックスの項目
        return new TypeConverter.StandardValuesCollection(new string[] {
            GUIResourceLib.Glossary.GetString(3027),
            GUIResourceLib.Glossary.GetString(3026),
            GUIResourceLib.Glossary.GetString(1349),
            GUIResourceLib.Glossary.GetString(3028),
        });
    }

    /// <summary>
    /// ドロップダウンリストを限定するかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:プロパティ提供リスト以外は使えない false:プロパティ提供リストに限定しない</returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        // Only the four glossary entries listed above can be chosen. The list is rebuilt on every
        // GetStandardValues call, so it uses the glossary text as it is at that moment.
        return true;
    }
}

/// <summary>
/// フォーマット部・オーディオフォーマットコンバーター
/// </summary>
public class AudioFormatConverter : PropertyResourceStringConverter
{
    /// <summary>
    /// コンテキスト情報から、コンボボックスで表示する項目のリストを返す。
    /// 独自ルールで返したい場合はオーバーライドすること。
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>コンボボックスで表示する項目</returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // コンボボックスの項目
        return new TypeConverter.StandardValuesCollection(new string[] {
            GUIResourceLib.Glossary.GetString(1156),
            GUIResourceLib.Glossary.GetString(1158),
            GUIResourceLib.Glossary.GetString(1161),
            GUIResourceLib.Glossary.GetString(1163),
            GUIResourceLib.Glossary.GetString(1157),
            GUIResourceLib.Glossary.GetString(1162),
            GUIResourceLib.Glossary.GetString(1167),
            GUIResourceLib.Glossary.GetString(1172),
            GUIResourceLib.Glossary.GetString(2066),
            GUIResourceLib.Glossary.GetString(2065),
            GUIResourceLib.Glossary.GetString(1174),
        });
    }

    /// <summary>
    /// ドロップダウンリストを限定するかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:プロパティ提供リスト以外は使えない false:プロパティ提供リストに限定しない</returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        // The eleven glossary entries, in the order listed, form the whole set of choices; no
        // other text can be entered.
        return true;
    }
}

#endregion

#region 個別自動ダイアログ
// 新規JOBプロパティ「入力先」用
/// <summary>
///【個別自動】入力先コンバーター
/// </summary>
public class TargetFileConverter : PropertyResourceStringConverter
{

    #region GetStandardValues
    /// <summary>
    /// コンテキスト情報から、コンボボックスで表示する項目のリストを返す。
    /// 独自ルールで返したい場合はオーバーライドすること。
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>コンボボックスで表示する項目</returns>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // コンボボックスの項目
        return new TypeConverter.StandardValuesCollection(new string[]
        {
            GUIResourceLib.Glossary.GetString(1000),
            GUIResourceLib.Glossary.GetString(1283)
        });
    }
    #endregion

    #region GetStandardValuesExclusive
    /// <summary>
    /// ドロップダウンリストを限定するかどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <returns>true:プロパティ提供リスト以外は使えない false:プロパティ提供リストに限定しない</returns>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        // Limits the input-target choice to the two glossary entries; typed text outside them is
        // not accepted.
        return true;
    }
    #endregion
}
#endregion

/// <summary>
/// 処理状況コンバーター
/// </summary>
public class PropertyProcessStatusConverter : PropertyResourceStringConverter
{
    #region 型変換可能か
    /// <summary>
    /// 型が変換可能かどうか
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="destinationType">変換先型</param>
    /// <returns>true：変換可能 false：変換不可</returns>
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        // Without a PropertyResourceDescriptor there is no column kind to test, so the base
        // converter decides.
        PropertyResourceDescriptor descriptor = null;
        if (context != null)
        {
            descriptor = context.PropertyDescriptor as PropertyResourceDescriptor;
        }

        // Descriptorがnull または 想定のクラスでない場合
        if (descriptor == null)
        {
            return base.CanConvertTo(context, destinationType);
        }

        // ColumnTypeが処理状況の場合に変換を許さない。（ColumnTypeはkeyをこのクラスのプロパティにone styleの識別に使用しているため、ここで分岐できる）
        // 処理状況をひとつひとつonestyleで定義すると面倒なので、全部一緒に見ている。
        ColumnTypeAttribute ct = (ColumnTypeAttribute)descriptor.Attributes[typeof(ColumnTypeAttribute)];
        // A process-status row reports no conversion for any destination type, so callers that
        // check CanConvertTo first leave it unconverted. Every other column falls through to the
        // base answer.
        if (ct.ColumnType == GeneralDataGridView.ColumnType.ProcessStatus)
        {
            return false;
        }
        return base.CanConvertTo(context, destinationType);
    }

    #endregion

    #region string型への変換
    /// <summary>
    /// string型への変換
    /// </summary>
    /// <param name="context">コンテキスト情報</param>
    /// <param name="culture"></param>
    /// <param name="value">文字列</param>
    /// <param name="destinationType">調整したい変換先型(利用しない)</param>
    /// <returns>文字列</returns>
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
        PropertyResourceDescriptor descriptor = null;
        if (context != null)
        {
            descriptor = context.PropertyDescriptor as PropertyResourceDescriptor;
        }

        // Descriptorがnull または 想定のクラスでない場合
        if (descriptor == null)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }

        // 処理状況をひとつひとつonestyleで定義すると面倒なので、全部一緒に見ている。
        ColumnTypeAttribute ct = (ColumnTypeAttribute)descriptor.Attributes[typeof(ColumnTypeAttribute)];

        // For process-status rows the incoming value is the displayed status text. It is parsed
        // back into enum values and the text is rebuilt from the status code, so the shown string
        // follows DSSDataGridView's wording.
        if (ct.ColumnType == GeneralDataGridView.ColumnType.ProcessStatus)
        {
            // ここではGetTextFromStatusCodeをして変換はできない。なぜなら、文字列は変化しつづけてしまうからである。

            // 処理状況からの変換なのでenum値をつかめれば
            DictationProcess process = DictationProcess.None;
            DictationStatus status = DictationStatus.NoStatus;
            // The cast requires value to be a string or null on a process-status row; any other
            // type throws InvalidCastException.
            GeneralDataGridView.GetProcessStatusEnumValue((string)value, ref process, ref status);

            // Only the status part is used; the parsed process value does not affect the returned
            // text.
            int systemStatus = (int)status;// システム用処理状況
            return DSSDataGridView.GetStatusString(systemStatus);
        }

        // Other columns get the base PropertyResourceStringConverter text.
        return base.ConvertTo(context, culture, value, destinationType);

    }
    #endregion
}

/// <summary>
/// PropertyResourceDs用のTypeConverter
/// </summary>
public class PropertyResourceExpandableConverter : ExpandableObjectConverter
{
    /// <summary>
    /// Taken from the UtilDataManager singleton when the converter is constructed; SetPropertyData
    /// reads the per-option-item display settings from it.
    /// </summary>
    private UsrWcDictationListViewProperty dictationListPropertyData;
    //オプション項目の表示チェック
    private List<bool> displayCheck = new List<bool>();

    public PropertyResourceExpandableConverter()
    {
        this.dictationListPropertyData = UtilDataManager.GetInstance().UsrDictationListViewProperty;
    }

    /// <summary>
    /// Copies the option item at a 1-based index onto the descriptor and marks it present. It
    /// returns false, leaving the descriptor untouched, when the array is null, too short, or the
    /// item has no name. For example, index 3 with a 2-element array fails the length check, while
    /// index 3 with a 3-element array reads element 2.
    /// </summary>
    private bool SetOptionItem(int index, PropertyResourceDescriptor descriptor, DssFormat.DssOptionItem[] optionItems)
    {
        if (optionItems == null || index > optionItems.Length)
        {
            return false;
        }

        // A null or empty name counts as an unused option item. Returning false here makes
        // GetProperties drop the row.
        if (optionItems[index - 1].Name == null || optionItems[index - 1].Name == "")
        {
            return false;
        }

        descriptor.OptionItem = optionItems[index - 1];
        descriptor.HasOptionItem = true;
        return true;
    }

    /// <summary>
    /// Decides whether one row stays on the page: true keeps it, false drops it. Only
    /// DictationOptionItemProperty and DocumentOptionItemProperty instances are handled. Option
    /// columns need a named option item and, on dictation pages whose SelectableViewValue is set, a
    /// display setting equal to OptionItemUse.Use.
    /// </summary>
    private bool SetPropertyData(Object instance, PropertyResourceDescriptor descriptor)
    {
        DssFormat.DssOptionItem[] options;
        bool checkList = true;

        #region instance確認
        if (instance is DictationOptionItemProperty)
        {
            DictationOptionItemProperty dictationOptionItemProperty = instance as DictationOptionItemProperty;
            if (dictationOptionItemProperty == null)
            {
                return true;
            }

            // A dictation page both supplies the option items and decides, through
            // SelectableViewValue, whether the list-view display settings are checked below.
            options = dictationOptionItemProperty.Options;

            //オプション項目の表示チェック
            checkList = dictationOptionItemProperty.SelectableViewValue;
        }

        else if (instance is DocumentOptionItemProperty)
        {
            DocumentOptionItemProperty documentOptionItemProperty = instance as DocumentOptionItemProperty;
            if (documentOptionItemProperty == null)
            {
                return true;
            }

            // Document pages never apply the display check, so their option rows depend only on
            // the option item names.
            options = documentOptionItemProperty.Options;

            //原稿リストにはチェックボックスは無い。
            checkList = false;
        }
        else
        {
            // Any other instance type keeps none of its rows, because GetProperties adds only rows
            // for which this returns true.
            return false;
        }
        #endregion

        //ディスクリプタ 確認
        ColumnTypeAttribute ct = (ColumnTypeAttribute)descriptor.Attributes[typeof(ColumnTypeAttribute)];
        // Rows with no ColumnTypeAttribute are not tested further and stay on the page.
        if (ct == null)
        {
            return true;// 適切な動的オプション個別項目が無い場合は無視
        }

        //オプションデータ
        bool isSetDescriptor = true;//オプションデータがディスクリプタへの挿入が成功したか
        // For column kinds outside OptionItem1 to OptionItem10, isDisplay stays 0 and
        // isSetDescriptor stays true. With the display check on, such rows pass only when
        // OptionItemUse.Use has that value.
        uint isDisplay = 0;//パラム取得値
        switch (ct.ColumnType)
        {
            case GeneralDataGridView.ColumnType.OptionItem1:
                // The index matches the column number, so OptionItem1 reads options[0] and
                // OptionItem10 reads options[9].
                isSetDescriptor = SetOptionItem(1, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem1;
                break;
            case GeneralDataGridView.ColumnType.OptionItem2:
                isSetDescriptor = SetOptionItem(2, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem2;
                break;
            case GeneralDataGridView.ColumnType.OptionItem3:
                isSetDescriptor = SetOptionItem(3, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem3;
                break;
            case GeneralDataGridView.ColumnType.OptionItem4:
                isSetDescriptor = SetOptionItem(4, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem4;
                break;
            case GeneralDataGridView.ColumnType.OptionItem5:
                isSetDescriptor = SetOptionItem(5, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem5;
                break;
            case GeneralDataGridView.ColumnType.OptionItem6:
                isSetDescriptor = SetOptionItem(6, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem6;
                break;
            case GeneralDataGridView.ColumnType.OptionItem7:
                isSetDescriptor = SetOptionItem(7, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem7;
                break;
            case GeneralDataGridView.ColumnType.OptionItem8:
                isSetDescriptor = SetOptionItem(8, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem8;
                break;
            case GeneralDataGridView.ColumnType.OptionItem9:
                isSetDescriptor = SetOptionItem(9, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem9;
                break;
            case GeneralDataGridView.ColumnType.OptionItem10:
                isSetDescriptor = SetOptionItem(10, descriptor, options);
                isDisplay = dictationListPropertyData.uiJobDataOptionItem10;
                break;
        }

        // With the display check on, the list-view setting decides first: an option row not set to
        // Use is dropped even when its item has a name. Example: OptionItem2 with a named item but
        // uiJobDataOptionItem2 not equal to Use returns false.
        if (checkList)
        {
            if (isDisplay != (uint)OptionItemUse.Use)
            {
                return false;
            }
            else
            {
                return isSetDescriptor;
            }
        }
        else
        {
            return isSetDescriptor;
        }
    }

    /// <summary>
    /// Builds the child rows by wrapping every row the base ExpandableObjectConverter finds,
    /// filtering them through SetPropertyData, and stamping the page's read-only flag on each kept
    /// row. When instance is not a PropertyPage, page is null and isReadOnly stays false.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
    {
        PropertyDescriptorCollection collection = new PropertyDescriptorCollection(null);

        bool isReadOnly = false;
        PropertyPage page = instance as PropertyPage;
        if (page != null)
        {
            isReadOnly = page.ReadOnly;
        }

        foreach (object oneProperty in base.GetProperties(context, instance, filters))
        {
            // The descriptor is created before the filter because SetPropertyData stores the
            // option item on it, and DisplayName later reads that item.
            PropertyResourceDescriptor descriptor = new PropertyResourceDescriptor((PropertyDescriptor)oneProperty, page);
            // 任意ユーザー設定項目を判定し、該当しなかったものは追加しない
            if (SetPropertyData(instance, descriptor))
            {
                // ReadOnly設定
                ColumnTypeAttribute columnType = (ColumnTypeAttribute)descriptor.Attributes[typeof(ColumnTypeAttribute)];
                if (columnType != null)
                {
                    // IsReadOnly on the descriptor checks this attribute flag first, so a
                    // read-only page makes every kept row read-only.
                    columnType.ReadOnly = isReadOnly;
                }

                collection.Add(descriptor);
            }
        }
        return collection;
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        // Tells the grid that this object can be expanded into the children GetProperties returns.
        return true;
    }
}

/// <summary>
/// PropertyFolderResourceDs用のTypeConverter
/// </summary>
public class PropertyFolderResourceExpandableConverter : ExpandableObjectConverter
{
    public PropertyFolderResourceExpandableConverter()
    {
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
    {
        PropertyDescriptorCollection collection = new PropertyDescriptorCollection(null);

        PropertyPage page = instance as PropertyPage;

        // page.ReadOnly is read directly, so instance has to be a PropertyPage here; any other
        // object makes page null and this read throws NullReferenceException.
        bool isReadOnly = page.ReadOnly;
        ReadOnlyAttribute readAttri = new ReadOnlyAttribute(isReadOnly);

        //標準でフォルダ構造にできるクラスは内部にプロパティがPropertyDescriptor形式で保持されている
        foreach (PropertyDescriptor oldProperty in TypeDescriptor.GetProperties(instance, filters, true))
        {
            List<System.Attribute> attr = new List<System.Attribute>();
            attr.Add(readAttri);
            // TypeDescriptor.GetProperties with noCustomTypeDesc true ignores any custom type
            // descriptor on the instance. CreateProperty rebuilds each row with the page's
            // ReadOnlyAttribute merged in, so the wrapper's IsReadOnly falls back to the page
            // flag. Unlike PropertyResourceExpandableConverter, no row is filtered out.
            PropertyResourceDescriptor descriptor = new PropertyResourceDescriptor(TypeDescriptor.CreateProperty(oldProperty.ComponentType, oldProperty, attr.ToArray()), page);
            collection.Add(descriptor);
        }

        return collection;
    }

    /// <summary>
    /// Used by the sortable subclasses. It is true only when the edited object is a PropertyPage
    /// shown in one of the two categorized modes; a null context throws.
    /// </summary>
    protected bool IsSortNeed(ITypeDescriptorContext context)
    {
        PropertyPage page = context.Instance as PropertyPage;
        
        // コンテキスト情報のインスタンスがページで、ソート指定がカテゴリー別ならtrueRET
        if (page != null)
        {
            if (page.PropertySort == PropertySort.Categorized ||
                page.PropertySort == PropertySort.CategorizedAlphabetical)
            {
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// 設定ページのプロパティ行を制御する（PropertyResourceExpandableConverterから呼ばれる）
/// </summary>
public class PropertyResourceDescriptor : PropertyDescriptor
{
    /// <summary>
    /// The wrapped descriptor. Value access, reset and serialization are forwarded to it, while
    /// name, description and category are first looked up in the glossary.
    /// </summary>
    protected PropertyDescriptor oneProperty;

    public PropertyResourceDescriptor(PropertyDescriptor desc, PropertyPage page)
        : base(desc)
    {
        // hasOptionItem and readOnly start false. SetPropertyData may later store an option item,
        // and page can be null when the owning object is not a PropertyPage.
        oneProperty = desc;
        hasOptionItem = false;
        readOnly = false;

        propertyPage = page;
    }

    #region リセットが可能か
    /// <summary>
    /// リセットが可能かを調べます。
    /// </summary>
    /// <param name="component">コンポーネント情報</param>
    /// <returns>trueならリセット不能 falseならリセット可能</returns>
    public override bool CanResetValue(object component)
    {
        // Always false, so the grid does not offer a reset for these rows, although ResetValue
        // still forwards to the wrapped descriptor.
        return false;
    }

    #endregion

    #region プロパティの値の取得

    /// <summary>
    /// プロパティの値を取得して返します。
    /// </summary>
    /// <param name="component">値を取得したいSettingPropertyクラスのインスタンス</param>
    /// <returns>プロパティの値</returns>
    public override object GetValue(object component)
    {
        _ = (ColumnTypeAttribute)oneProperty.Attributes[typeof(ColumnTypeAttribute)];

        // Read through the wrapped descriptor on the given component, so display names and
        // conversions never alter the stored value.
        return oneProperty.GetValue(component);
    }
    #endregion


    #region プロパティをリセットします。
    /// <summary>
    /// プロパティをリセットします。
    /// </summary>
    /// <param name="component">リセットしたいSettigPropertyクラスのインスタンス</param>
    public override void ResetValue(object component)
    {
        oneProperty.ResetValue(component);
    }
    #endregion

    #region 値を保存するかどうか
    /// <summary>
    /// 値を保存するかどうかを調べるメソッドです。
    /// </summary>
    /// <param name="component">保存する値を持つSettingPropertyクラスのインスタンス</param>
    /// <returns>true 保存する false 保存しない</returns>
    public override bool ShouldSerializeValue(object component)
    {
        return oneProperty.ShouldSerializeValue(component);
    }
    #endregion

    #region プロパティの値の更新
    /// <summary>
    /// プロパティの値を更新します。
    /// </summary>
    /// <param name="component">設定するSettingPropertyのクラス</param>
    /// <param name="value">値</param>
    public override void SetValue(object component, object value)
    {
        // Writes go through the wrapped descriptor, so the underlying property's setter still
        // runs.
        oneProperty.SetValue(component, value);
    }
    #endregion

    /// <summary>
    /// プロパティの表示名
    /// </summary>
    private string GetDisplayName(int id)
    {
        // Looks up the glossary text with its access-key marker removed. A null result or any
        // exception falls back to the wrapped descriptor's display name, so an unknown ID never
        // leaves the row unnamed.
        try
        {
            string ans = GUIResourceLib.Glossary.GetStringTrimAccesskey(id);
            if (ans != null)
            {
                return ans;
            }
            else
            {
                return oneProperty.DisplayName;
            }
        }
        catch (Exception)
        {
            return oneProperty.DisplayName;
        }
    }

    /// <summary>
    /// Returns one option-item column's read-only flag from the dictation page's list, indexed by
    /// column number minus one: OptionItem4 reads element 3. Non-dictation pages, pages in edit
    /// mode, a null list and non-option columns all yield false. The list must hold at least as
    /// many flags as the highest option column asked for.
    /// </summary>
    private bool GetOptionItemReadOnly(ColumnTypeAttribute optionItem)
    {
        DictationOptionItemProperty dictationOptionItemProperty = propertyPage as DictationOptionItemProperty;
        
        // 編集モードならfalseRET
        if (dictationOptionItemProperty == null || dictationOptionItemProperty.Edit)
        {
            return false;// ジョブ編集へ
        }

        // オプション項目リードオンリーフラグの配列を作成（10列分）
        List<bool> optionItemReadOnlyFlagList = dictationOptionItemProperty.GetOptionItemsReadOnly;

        // オプション
        if (optionItemReadOnlyFlagList == null)
        {
            return false;
        }

        switch (optionItem.ColumnType)
        {
            #region オプション項目
            case GeneralDataGridView.ColumnType.OptionItem1:
                return optionItemReadOnlyFlagList[0];

            case GeneralDataGridView.ColumnType.OptionItem2:
                return optionItemReadOnlyFlagList[1];

            case GeneralDataGridView.ColumnType.OptionItem3:
                return optionItemReadOnlyFlagList[2];

            case GeneralDataGridView.ColumnType.OptionItem4:
                return optionItemReadOnlyFlagList[3];

            case GeneralDataGridView.ColumnType.OptionItem5:
                return optionItemReadOnlyFlagList[4];

            case GeneralDataGridView.ColumnType.OptionItem6:
                return optionItemReadOnlyFlagList[5];

            case GeneralDataGridView.ColumnType.OptionItem7:
                return optionItemReadOnlyFlagList[6];

            case GeneralDataGridView.ColumnType.OptionItem8:
                return optionItemReadOnlyFlagList[7];

            case GeneralDataGridView.ColumnType.OptionItem9:
                return optionItemReadOnlyFlagList[8];

            case GeneralDataGridView.ColumnType.OptionItem10:
                return optionItemReadOnlyFlagList[9];

            #endregion
        }

        return false;
    }

    /// <summary>
    /// Set by SetOptionItem when the page has a named option item for this row's column;
    /// DisplayName shows its name.
    /// </summary>
    private DssFormat.DssOptionItem optionItem;
    public DssFormat.DssOptionItem OptionItem
    {
        get
        {
            return optionItem;
        }
        set
        {
            this.optionItem = value;
        }
    }

    /// <summary>
    /// True only after SetOptionItem has stored an item. While it is false, DisplayName returns an
    /// empty name for column values 31 to 40.
    /// </summary>
    private bool hasOptionItem;
    public bool HasOptionItem
    {
        get
        {
            return hasOptionItem;
        }
        set
        {
            this.hasOptionItem = value;
        }
    }

    /// <summary>
    /// An extra read-only switch that IsReadOnly checks after the ColumnTypeAttribute flag and
    /// before the wrapped descriptor.
    /// </summary>
    private bool readOnly;
    public bool ReadOnly
    {
        get
        {
            return readOnly;
        }
        set
        {
            this.readOnly = value;
        }
    }
    /// <summary>
    /// プロパティ欄の選択状態を読み取り専用にするかの判定
    /// </summary>
    private PropertyPage propertyPage;

    #region コンポーネント型を取得
    /// <summary>
    /// コンポーネント型を取得
    /// </summary>
    public override Type ComponentType
    {
        get
        {
            return oneProperty.ComponentType;
        }
    }
    #endregion

    #region 説明を取得する
    /// <summary>
    /// 説明を取得する。SettingPropertyで説明がnullなら、説明が無いことの内容を返します。
    /// </summary>
    public override string Description
    {
        get
        {
            // Description text comes from the ResourceDescriptionAttribute's glossary ID through
            // GetString rather than GetStringTrimAccesskey. A missing attribute, null text or an
            // exception all fall back to the wrapped description.
            ResourceDescriptionAttribute attr = (ResourceDescriptionAttribute)oneProperty.Attributes[typeof(ResourceDescriptionAttribute)];
            if (attr == null)
            {
                return oneProperty.Description;
            }

            try
            {
                string ans = GUIResourceLib.Glossary.GetString(attr.StringID);
                if (ans != null)
                {
                    return ans;
                }
                else
                {
                    return oneProperty.Description;
                }
            }
            catch (Exception)
            {
                return oneProperty.Description;
            }
        }
    }
    #endregion

    #region カテゴリを取得する
    /// <summary>
    /// カテゴリを取得する
    /// </summary>
    public override string Category
    {
        get
        {
            // Every path returns the wrapped descriptor's category, so in this class a
            // ResourceCategoryAttribute leaves the shown category as it is; the subclasses below
            // override this to use glossary text.
            ResourceCategoryAttribute attr = (ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
            if (attr == null)
            {
                return oneProperty.Category;
            }

            try
            {
                _ = GUIResourceLib.Glossary.GetStringTrimAccesskey(attr.StringID);
 
                return oneProperty.Category;
            }
            catch (Exception)
            {
                return oneProperty.Category;
            }
        }
    }
    #endregion

    #region 表示状態を読取のみにしたい場合はtrue
    /// <summary>
    /// 表示状態を読取のみにしたい場合はtrue
    /// </summary>
    public override bool IsReadOnly
    {
        get
        {
            // Three sources are checked in order, and any one being true makes the row read-only.
            // The first is the ColumnTypeAttribute flag set from the page by
            // PropertyResourceExpandableConverter. Next comes this descriptor's readOnly field,
            // then the wrapped descriptor, which carries the ReadOnlyAttribute added by
            // PropertyFolderResourceExpandableConverter.
            ColumnTypeAttribute columnType = (ColumnTypeAttribute)oneProperty.Attributes[typeof(ColumnTypeAttribute)];

            if (columnType != null && columnType.ReadOnly)
            {
                return true;
            }

            if (readOnly)
            {
                return true;
            }

            return oneProperty.IsReadOnly;
        }
    }
    #endregion

    #region 型を取得する
    /// <summary>
    /// 型を取得する
    /// </summary>
    public override Type PropertyType
    {
        get
        {
            return oneProperty.PropertyType;
        }
    }
    #endregion

    #region プロパティを表示するか
    /// <summary>
    /// プロパティを表示するか
    /// </summary>
    public override bool IsBrowsable
    {
        get
        {
            // Reports every wrapped row as not browsable, whatever the wrapped descriptor says.
            return false;
        }
    }
    #endregion

    #region プロパティ名を取得する。リフレクション名はSettingPropertyにある
    /// <summary>
    /// プロパティ名を取得する。
    /// リフレクション名はSettingPropertyにある。
    /// </summary>
    public override string DisplayName
    {
        get
        {
            // Name lookup order: an explicit ResourceDisplayNameAttribute ID comes first. Next is
            // a ColumnTypeAttribute whose numeric value is below DSSDataGridView.ResourceIDLength.
            // Otherwise the wrapped display name is used.
            ResourceDisplayNameAttribute attr = (ResourceDisplayNameAttribute)oneProperty.Attributes[typeof(ResourceDisplayNameAttribute)];
            if (attr != null)
            {
                return GetDisplayName(attr.StringID);
            }

            ColumnTypeAttribute columnType = (ColumnTypeAttribute)oneProperty.Attributes[typeof(ColumnTypeAttribute)];
            if (columnType != null)
            {
                if ((int)columnType.ColumnType < DSSDataGridView.ResourceIDLength)
                {
                    // Column values 31 to 40 inclusive take their name from the stored option item
                    // instead of the glossary.
                    if (((int)columnType.ColumnType >= 31) &&
                        ((int)columnType.ColumnType <= 40))
                    {
                        if (HasOptionItem)// オプション項目の使用に関わらず、名前が無ければ無効にする。
                        {
                            // Ampersands are doubled so the text is not read as an access-key
                            // marker: a name "R&D" becomes "R&&D", while a name without '&' comes
                            // back unchanged. Either way, the escaped text is what is returned.
                            string ans = (OptionItem.Name).Replace("&", "&&");
                            if (ans == OptionItem.Name)
                            {
                                return OptionItem.Name;
                            }
                            else
                            {
                                return ans;
                            }
                        }
                        else
                        {
                            // Without a stored option item, these columns get an empty name rather
                            // than the wrapped one.
                            return "";
                        }
                    }
                    else
                    {
                        // Other columns below the limit map their column value to a glossary ID
                        // through DSSDataGridView.GetResourceID, then follow GetDisplayName's
                        // fallback rules.
                        return GetDisplayName(DSSDataGridView.GetResourceID((int)columnType.ColumnType));
                    }
                }
            }

            // 対象外の動的変更可能項目の場合、ジョブリストのプロパティ欄と一致させる  
            return oneProperty.DisplayName;
        }
    }
    #endregion
}

/// <summary>
/// 設定ページのプロパティ行を制御する（PropertyResourceExpandableConverterから呼ばれる）
/// </summary>
public class DictationPropertyResourceDescriptor : PropertyResourceDescriptor
{
    /// <summary>
    /// Adds only a different Category; every other member is inherited from
    /// PropertyResourceDescriptor.
    /// </summary>
    public DictationPropertyResourceDescriptor(PropertyDescriptor desc, PropertyPage page)
        : base(desc, page)
    {
    }

    #region カテゴリを取得する
    /// <summary>
    /// カテゴリを取得する
    /// </summary>
    public override string Category
    {
        get
        {
            ResourceCategoryAttribute attr = (ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
            if (attr == null)
            {
                return oneProperty.Category;
            }

            try
            {
                // Unlike the base class, this uses the glossary text and prefixes a number for
                // selected IDs, so that ordering categories by text follows those numbers. For
                // example, ID 1047 becomes "2. " plus its text. IDs 1474 and 1443 both get "3. ",
                // and IDs not listed keep the plain text.
                string ans = GUIResourceLib.Glossary.GetStringTrimAccesskey(attr.StringID);
                if (ans != null)
                {
                    // 説明欄ソートでカテゴリー（項目名）一致させるため暫定的に番号を入れる「ただしパス設定は除く」（音響、音響処理、SRは先にソート発生していたので）
                    switch (attr.StringID)
                    {
                        case 1043:
                            ans = "1. " + ans;
                            break;
                        case 1047:
                            ans = "2. " + ans;
                            break;
                        case 1474:
                            ans = "3. " + ans;
                            break;
                        case 1134:
                            ans = "4. " + ans;
                            break;
                        case 1063:
                            ans = "5. " + ans;
                            break;
                        case 1443: // 背景簡易修正・バックアップ
                            ans = "3. " + ans;
                            break;
                    }

                    return ans;
                }
                else
                {
                    // Null glossary text, like an exception, falls back to the wrapped category
                    // with no prefix.
                    return oneProperty.Category;
                }
            }
            catch (Exception)
            {
                return oneProperty.Category;
            }
        }
    }
    #endregion
}

/// <summary>
/// 設定ページのプロパティ行を制御する（PropertyResourceExpandableConverterから呼ばれる）
/// </summary>
public class LogPropertyResourceDescriptor : PropertyResourceDescriptor
{
    /// <summary>
    /// Its Category repeats the mapping of DictationPropertyResourceDescriptor ID for ID, prefixes
    /// included.
    /// </summary>
    public LogPropertyResourceDescriptor(PropertyDescriptor desc, PropertyPage page)
        : base(desc, page)
    {
    }

    #region カテゴリを取得する
    /// <summary>
    /// カテゴリを取得する
    /// </summary>
    public override string Category
    {
        get
        {
            ResourceCategoryAttribute attr = (ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
            if (attr == null)
            {
                return oneProperty.Category;
            }

            try
            {
                // Example: ID 1063 yields "5. " followed by the glossary text, and IDs 1474 and
                // 1443 both yield a "3. " prefix.
                string ans = GUIResourceLib.Glossary.GetStringTrimAccesskey(attr.StringID);
                if (ans != null)
                {
                    // 説明欄ソートでカテゴリー（項目名）一致させるため暫定的に番号を入れる「ただしパス設定は除く」（音響、音響処理、SRは先にソート発生していたので）
                    switch (attr.StringID)
                    {
                        case 1043:
                            ans = "1. " + ans;
                            break;
                        case 1047:
                            ans = "2. " + ans;
                            break;
                        case 1474:
                            ans = "3. " + ans;
                            break;
                        case 1134:
                            ans = "4. " + ans;
                            break;
                        case 1063:
                            ans = "5. " + ans;
                            break;
                        case 1443: // 背景簡易修正・バックアップ
                            ans = "3. " + ans;
                            break;
                    }

                    return ans;
                }
                else
                {
                    return oneProperty.Category;
                }
            }
            catch (Exception)
            {
                return oneProperty.Category;
            }
        }
    }
    #endregion
}

/// <summary>
/// 設定ページのプロパティ行を制御する（PropertyResourceExpandableConverterから呼ばれる）
/// </summary>
public class DocumentPropertyResourceDescriptor : PropertyResourceDescriptor
{
    /// <summary>
    /// Uses its own numbering of category IDs, which differs from the dictation and log
    /// descriptors.
    /// </summary>
    public DocumentPropertyResourceDescriptor(PropertyDescriptor desc, PropertyPage page)
        : base(desc, page)
    {
    }

    #region カテゴリを取得する
    /// <summary>
    /// カテゴリを取得する
    /// </summary>
    public override string Category
    {
        get
        {
            ResourceCategoryAttribute attr = (ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
            if (attr == null)
            {
                return oneProperty.Category;
            }

            try
            {
                // Here ID 1134 is second and ID 1017 third, so one glossary category can carry a
                // different number than on dictation pages: ID 1134 gets "2. " here but "4. " in
                // DictationPropertyResourceDescriptor.
                string ans = GUIResourceLib.Glossary.GetStringTrimAccesskey(attr.StringID);
                if (ans != null)
                {
                    // 説明欄ソートでカテゴリー（項目名）一致させるため暫定的に番号を入れる「ただしパス設定は除く」
                    switch (attr.StringID)
                    {
                        case 1043:
                            ans = "1. " + ans;
                            break;
                        case 1134:
                            ans = "2. " + ans;
                            break;
                        case 1017:
                            ans = "3. " + ans;
                            break;
                        case 1047:
                            ans = "4. " + ans;
                            break;
                        case 1063:
                            ans = "5. " + ans;
                            break;
                    }

                    return ans;
                }
                else
                {
                    return oneProperty.Category;
                }
            }
            catch (Exception)
            {
                return oneProperty.Category;
            }
        }
    }
    #endregion
}

/// <summary>
/// 設定ページのプロパティ行を制御する（PropertyFolderResourceExpandableConverterから呼ばれる）
/// </summary>
public class DeviceFolderPropertyResourceDescriptor : PropertyResourceDescriptor
{
    /// <summary>
    /// Numbers only three category IDs: 1043, 1674 and 2430 get the prefixes 1 to 3.
    /// </summary>
    public DeviceFolderPropertyResourceDescriptor(PropertyDescriptor desc, PropertyPage page)
        : base(desc, page)
    {
    }

    #region カテゴリを取得する
    /// <summary>
    /// カテゴリを取得する
    /// </summary>
    public override string Category
    {
        get
        {
            ResourceCategoryAttribute attr = (ResourceCategoryAttribute)oneProperty.Attributes[typeof(ResourceCategoryAttribute)];
            if (attr == null)
            {
                return oneProperty.Category;
            }

            try
            {
                // A null glossary result or an exception keeps the wrapped category. Any ID
                // outside the three listed keeps its glossary text with no number.
                string ans = GUIResourceLib.Glossary.GetStringTrimAccesskey(attr.StringID);
                if (ans != null)
                {
                    // 説明欄ソートでカテゴリー（項目名）一致させるため暫定的に番号を入れる「ただしパス設定は除く」
                    switch (attr.StringID)
                    {
                        case 1043:
                            ans = "1. " + ans;
                            break;
                        case 1674:
                            ans = "2. " + ans;
                            break;
                        case 2430:
                            ans = "3. " + ans;
                            break;
                    }
                    return ans;
                }
                else
                {
                    return oneProperty.Category;
                }
            }
            catch (Exception)
            {
                return oneProperty.Category;
            }
        }
    }
    #endregion
}

#region 説明欄表示順ソート用TypeConverter
// ソータ用クラス
#region TypeConverter

/// <summary>
/// 説明欄フォルダの[フォルダ](シンプルプロパティページ等)で使用するTypeConverter
/// </summary>
internal class PropertySortableTypeConverter : PropertyResourceConverter
{
    /// <summary>
    /// Reports that the object can be expanded; the rows themselves come from
    /// PropertyResourceConverter.
    /// </summary>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    /// <summary>
    /// This class does not derive from PropertyFolderResourceExpandableConverter, so it has its own
    /// copy of the same categorized-view test.
    /// </summary>
    protected bool IsSortNeed(ITypeDescriptorContext context)
    {
        PropertyPage page = context.Instance as PropertyPage;
        if (page != null)
        {
            if (page.PropertySort == PropertySort.Categorized ||
                page.PropertySort == PropertySort.CategorizedAlphabetical)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The page's rows in the order its class declares them, a base class's rows first, when the
    /// page shows categories; otherwise the rows as they come.
    /// </summary>
    protected PropertyDescriptorCollection SortByDeclaration(ITypeDescriptorContext context, PropertyDescriptorCollection collection, object value)
    {
        // Nothing is reordered for a null object or when the page is not shown by category.
        if (value == null || !IsSortNeed(context))
        {
            return collection;
        }
        List<Type> types = new List<Type>();
        // Walks from the object's type up to, but not including, object. Inserting at the front
        // puts the most basic class first: for a type C deriving from B, types becomes [B, C].
        for (Type type = value.GetType(); type != null && type != typeof(object); type = type.BaseType)
        {
            types.Insert(0, type);
        }
        List<string> names = new List<string>();
        foreach (Type type in types)
        {
            // DeclaredOnly lists each class's own public instance properties. The Contains check
            // keeps only a name's first occurrence, so a property redeclared in C keeps B's
            // position.
            foreach (System.Reflection.PropertyInfo info in type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            {
                if (!names.Contains(info.Name))
                {
                    names.Add(info.Name);
                }
            }
        }
        // Sort puts descriptors whose names appear in the array first, in array order, and the
        // rest after them in the default order. It returns a new collection and leaves the passed
        // one unchanged.
        return collection.Sort(names.ToArray());
    }
}

/// <summary>
/// フォーマット変換で使用するTypeConverter （説明欄表示なら並び順はカテゴリごとにソートしたい。説明リストならカテゴリグループの並び順はアルファベット順である）
/// </summary>
internal class FormatConversionPropertySortableTypeConverter : FormatConversionConverter
{
    /// <summary>
    /// Takes the wrapped rows from PropertyFolderResourceExpandableConverter and, in categorized
    /// view only, puts the four named rows first in the given order.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // カテゴリー別表示の時は決めておいた並び順でソートをする
        return collection.Sort(new string[] { "Enabled", "FileFormat", "AudioFormat", "OriginalDeletion" });
    }
}

/// <summary>
/// 背景SRで使用するTypeConverter
/// </summary>
internal class BackgroundSRPropertySortableTypeConverter : BackgroundSRConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // Example: rows RuleList, Enabled and TargetFile come back as Enabled, TargetFile,
        // RuleList in categorized view; other views keep the base order.
        return collection.Sort(new string[] { "Enabled", "AutoEnqueue", "TargetFile", "RuleList" });
    }
}

/// <summary>
/// 自動ルーティングで使用するTypeConverter
/// </summary>
internal class AdaptationAutoRoutingPropertySortableTypeConverter : AdaptationAutoRoutingConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // Enabled is placed before Route; any other rows follow them.
        return collection.Sort(new string[] { "Enabled", "Route" });
    }
}

/// <summary>
/// 送信（Eメール）で使用するTypeConverter
/// </summary>
internal class SubmitForEmailPropertySortableTypeConverter : PropertyFolderResourceExpandableConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }


        // The eight names set the mail settings' order in categorized view. A property whose name
        // is not in this list moves after the listed ones.
        return collection.Sort(new string[] { "Enabled", "Profile", "TO", "CC", "BCC", "Subject", "Body", "Prompt" });
    }
}

/// <summary>
/// 送信（FTP）で使用するTypeConverter
/// </summary>
internal class SubmitForFTPPropertySortableTypeConverter : PropertyFolderResourceExpandableConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // Enabled, then Profile, then Prompt lead the list; anything else follows.
        return collection.Sort(new string[] { "Enabled", "Profile", "Prompt" });
    }
}

/// <summary>
/// クリアで使用するTypeConverter
/// </summary>
internal class CleanPropertySortableTypeConverter : PropertyFolderResourceExpandableConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // Enabled, Target and Options lead in that order when categories are shown.
        return collection.Sort(new string[] { "Enabled", "Target", "Options" });
    }
}

/// <summary>
/// パージで使用するTypeConverter
/// </summary>
internal class PurgePropertySortableTypeConverter : PropertyFolderResourceExpandableConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        if (!IsSortNeed(context))
        {
            return collection;
        }

        // Only Enabled and Target have a fixed place; other rows come after them.
        return collection.Sort(new string[] { "Enabled", "Target" });
    }
}

#endregion
#endregion

}
