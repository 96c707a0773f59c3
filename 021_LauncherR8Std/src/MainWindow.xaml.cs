/*
 * Hosts a launcher window whose frame shows one of three pages, picked by clicking one of three
 * text blocks, and whose combo box sets the UI language. The constructor fills the combo box from
 * a seven-row table of language names and IDs and subscribes to the shared GlobalNotify instance.
 * A selection change reinitializes the glossary with the chosen ID, then tells GlobalNotify, which
 * calls LangCmbSelChangedEH here and in each subscribed page so their labels are re-read. Clicks
 * go through ExecuteClickAction, which navigates the frame and has CommonAction highlight the
 * clicked label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using GlossaryLibForLauncher;

namespace LauncherR8Std
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Frame's NavigationService, cached in the constructor; ExecuteClickAction depends on it
        /// being set before any click or frame load.
        /// </summary>
        private NavigationService _navi;

        private System.Windows.Threading.DispatcherTimer m_Timer;

        /// <summary>
        /// Indexes 0, 1 and 2 line up with TextBlock1, TextBlock2 and TextBlock3, so an index
        /// outside 0–2 throws ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        private List<Uri> _uriList = new List<Uri>()
        {
            new Uri("Page1.xaml", UriKind.Relative),
            new Uri("Page3.xaml", UriKind.Relative),
            new Uri("Page4.xaml", UriKind.Relative)
        };

        GlobalNotify m_notify = GlobalNotify.GetInstance();

        public MainWindow()
        {
            InitializeComponent();

            // Read after InitializeComponent, since myFrame only exists once the XAML has been
            // loaded.
            _navi = myFrame.NavigationService;

            var dataTbl = new DataTable();
            dataTbl.Columns.Add("Text", typeof(string));
            dataTbl.Columns.Add("Value", typeof(string));

            LanguageDictionary langDict = LanguageDictionary.GetInstance();
            LanguageInfo langInfo = langDict.GetLanguageInfo("ENU");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("DEU");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("FRA");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("ESP");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("RUS");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("SVE");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);
            langInfo = langDict.GetLanguageInfo("CSY");
            dataTbl.Rows.Add(langInfo.LanguageName, langInfo.LanguageID);

            // A DataTable's IListSource yields a DataView of DataRowView items, so the paths below
            // name the table's "Text" and "Value" columns: the box shows the language name and
            // yields the language ID.
            cmbLanguage.ItemsSource = ((System.ComponentModel.IListSource)dataTbl).GetList();
            cmbLanguage.DisplayMemberPath = "Text";
            cmbLanguage.SelectedValuePath = "Value";
            string strLangId = langDict.GetDefaultLangID();
            // A null or empty default ID falls back to "ENU".
            cmbLanguage.SelectedValue = string.IsNullOrEmpty(strLangId) ? "ENU" : strLangId;

            m_notify.LangCmbSelChangedEH += LangCmbSelChangedEH;

            // Fills the three labels once now; later refreshes come only through
            // LangCmbSelChangedEH.
            SetString();
        }

        private void SetString()
        {
            TextBlock1.Text = Glossary.GetString(20001);
            TextBlock2.Text = Glossary.GetString(20002);
            TextBlock3.Text = Glossary.GetString(20014);
        }

        /// <summary>
        /// 言語コンボボックス選択変更イベントハンドラ
        /// </summary>
        private void LangCmbSelChangedEH()
        {
            SetString();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // タイマーの作成
            m_Timer = new System.Windows.Threading.DispatcherTimer(
                System.Windows.Threading.DispatcherPriority.Normal, this.Dispatcher);
            // タイマーの処理時間（1秒）を設定
            m_Timer.Interval = System.TimeSpan.FromSeconds(1);
            // タイマーのイベントハンドラの設定
            m_Timer.Tick += new EventHandler(DispatcherTimer_Tick);
            // タイマー処理の開始
            m_Timer.Start();
        }

        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
        }

        private void myFrame_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the first page, Page1.xaml, and highlights TextBlock1 as soon as the frame is
            // ready.
            ExecuteClickAction(0);
        }

        /// <summary>
        /// index picks both the page URI and the label to highlight; for example, 1 navigates to
        /// Page3.xaml and passes position 1 (TextBlock2) to CommonAction.
        /// </summary>
        private void ExecuteClickAction(int index)
        {
            // ページ遷移
            _navi.Navigate(_uriList[index]);

            // ボタンの文字色を戻し、対象のボタンの文字色変更
            CommonAction.ExecuteClickAction(new TextBlock[] { TextBlock1, TextBlock2, TextBlock3 }, index);
        }

        private void cmbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Initialize runs before the notification, so every subscriber's SetString runs after
            // the glossary has been given the new language ID.
            Glossary.Initialize((string)cmbLanguage.SelectedValue);
            m_notify.NotifyLangCmbSelChanged();
        }

        #region Event Handler

        private void TextBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(0);
        }

        private void TextBlock1_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock1);
        }

        private void TextBlock1_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock1);
        }

        private void TextBlock2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(1);
        }

        private void TextBlock2_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock2);
        }

        private void TextBlock2_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock2);
        }

        private void TextBlock3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ExecuteClickAction(2);
        }

        private void TextBlock3_MouseEnter(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteEnterAction(this, TextBlock3);
        }

        private void TextBlock3_MouseLeave(object sender, MouseEventArgs e)
        {
            CommonAction.ExecuteLeaveAction(this, TextBlock3);
        }

        #endregion Event Handler
    }
}
