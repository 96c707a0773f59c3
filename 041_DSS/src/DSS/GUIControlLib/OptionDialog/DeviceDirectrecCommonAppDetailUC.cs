/*
 * Shows, in a details list view, which command each physical device button is assigned to, with
 * localized button and command names. The constructor builds the list view, creates the
 * button-name table and fills the sort-order table. The SetEachProfileSettings override then fills
 * the button-name and command-code tables and builds the columns. Subclasses fill _arrButtonList
 * with CfgDvButtonAssign entries. SortButtonList orders them with the sort table, and
 * CreateButtonItemName builds their labels from the name table, so labels carry button names only
 * after SetEachProfileSettings has run.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// 直接録コモンアプリ用ボタン割り当て設定詳細UC
	/// </summary>
	public class DeviceDirectrecCommonAppDetailUC : SettingDetailUC
	{
		/// <summary>
		/// ボタンの設定情報
		/// </summary>
		protected ArrayList _arrButtonList;

		/// <summary>
		/// ハッシュ キー用文字列
		/// </summary>
		protected string		_strHashtableKey;

		/// <summary>
		/// PhysicalButtonIDハッシュテーブル
		/// </summary>
		protected Hashtable		_hstPhysicalButtonID;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// ボタン割り当てリストビュー
		/// </summary>
		protected ListViewEx	lvwAssign;

		/// <summary>
		/// コマンドハッシュテーブル
		/// </summary>
		protected Hashtable		_hstCommand = new Hashtable();

		/// <summary>
		/// ソート用ハッシュテーブル
		/// </summary>
		private Hashtable		_hstSortTable = new Hashtable();

		/// <summary>
		/// 直接録コモンアプリ用各設定詳細UCコンストラクタ
		/// </summary>
		public DeviceDirectrecCommonAppDetailUC() : base()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// ハッシュテーブルを作る
			_hstPhysicalButtonID = new Hashtable();

			// ソートプリファレンステーブルを作る
			CreateSortPreferenceTable();


		}

		/// <summary>
		/// コントロールの設定
		/// </summary>
		protected void SetControls()
		{
			//ボタンリストビュー
			//ヘッダ設定
			lvwAssign.Columns.Clear();
			// Columns are cleared first, so a repeated call rebuilds exactly two columns instead
			// of appending more.
			lvwAssign.Columns.Add(DSS.GUIResourceLib.Glossary.GetString(1624/*ボタン*/), 140);

			//コマンドは特殊コントロールを作成、設定します
			ListViewButtonColumnHeader btnHeader = new ListViewButtonColumnHeader();
			// The command column uses a button-capable header, so clicks on a row's cell button
			// reach ListViewEx_ItemButtonClick through the ItemButtonClick event.
			btnHeader.Width = 440;
			btnHeader.Text = DSS.GUIResourceLib.Glossary.GetString(2070/*コマンド*/);
			btnHeader.ItemButtonClick+=new ItemButtonClickEventHandler(ListViewEx_ItemButtonClick);
			lvwAssign.Columns.Add(btnHeader);

		}

		/// <summary>
		/// フィジカル ボタン ID を文字列から名称に変換するためのハッシュテーブルを作成
		/// </summary>
		protected void CreatePhysicalButtonIDHashtable()
		{
			// Hashtable.Add throws on a duplicate key, so clearing first lets this method run
			// again without failing.
			_hstPhysicalButtonID.Clear();

			// Keys are the enum names as strings, not enum values, so lookups must also pass
			// ToString(), as CreateButtonItemName does.
			_hstPhysicalButtonID.Add(PhysicalButtonID.NEW.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2456/*NEW*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.REC.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2458/*REC*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.STOP.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2461/*STOP*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.PLAY.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2457/*PLAY*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.REV.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2459/*REV*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.INSERT.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1495/*INSERT*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.REW.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2460/*REW*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.FF.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2455/*FF*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.VOLUME_UP.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2275/*VOLUME UP*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.VOLUME_DOWN.ToString(),		DSS.GUIResourceLib.Glossary.GetString(2276/*VOLUME DOWN*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.MOUSE_L.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1344/*MOUSE L*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.MOUSE_R.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1345/*MOUSE R*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.INDEX.ToString(),				DSS.GUIResourceLib.Glossary.GetString(2116/*INDEX*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_F.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2511/*Fボタン*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_G.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2512/*Gボタン*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_H.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2513/*Hボタン*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.TRACKBALL.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2510/*Trackballモード*/));

			// The lettered buttons A to E are listed after the others here, but their display
			// order is set by the sort table, not by insertion order.
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_A.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1650/*A*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_B.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1651/*B*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_C.ToString(),			DSS.GUIResourceLib.Glossary.GetString(1652/*C*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_D.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2277/*D*/));
			_hstPhysicalButtonID.Add(PhysicalButtonID.BUTTON_E.ToString(),			DSS.GUIResourceLib.Glossary.GetString(2278/*E*/));

		}

		/// <summary>
		/// コマンドを文字列に変換するためのハッシュテーブルを作成
		/// </summary>
		protected void CreateCommandHashtable()
		{
			// Cleared for the same reason as the button table, since Add would throw on a second
			// run; keys are numeric command codes held as strings.
			_hstCommand.Clear();

			// "コマンドを入力してください"
			_hstCommand.Add ("1",													DSS.GUIResourceLib.Glossary.GetString(2272));
			// "モードを順次切り替える"
			_hstCommand.Add ("213",												DSS.GUIResourceLib.Glossary.GetString(2274));

			// "録音開始"
			_hstCommand.Add ("111",													DSS.GUIResourceLib.Glossary.GetString(1800));
			// "録音停止"
			_hstCommand.Add ("112",													DSS.GUIResourceLib.Glossary.GetString(1799));
			// "新規出張開始"
			_hstCommand.Add ("118",													DSS.GUIResourceLib.Glossary.GetString(1835));
			// "出張終了"
			_hstCommand.Add ("119",													DSS.GUIResourceLib.Glossary.GetString(1836));
			// "所属変更"
			_hstCommand.Add ("120",													DSS.GUIResourceLib.Glossary.GetString(1837));
			// "再生"
			_hstCommand.Add ("202",													DSS.GUIResourceLib.Glossary.GetString(1794));
			// "停止"
			_hstCommand.Add ("203",													DSS.GUIResourceLib.Glossary.GetString(1786));
			// "順方向サーチ（ＦＦ）"
			_hstCommand.Add ("204",													DSS.GUIResourceLib.Glossary.GetString(1781));
			// "順方向ジャンプ"
			_hstCommand.Add ("205",													DSS.GUIResourceLib.Glossary.GetString(1838));
			// "逆サーチ（ＲＥＶ）"
			_hstCommand.Add ("206",													DSS.GUIResourceLib.Glossary.GetString(1791));
			// "逆方向サーチ（ＲＥＷ）"
			_hstCommand.Add ("207",													DSS.GUIResourceLib.Glossary.GetString(1784));
			// "音量を上げる"
			_hstCommand.Add ("210",													DSS.GUIResourceLib.Glossary.GetString(1013));
			// "音量を下げる"
			_hstCommand.Add ("211",													DSS.GUIResourceLib.Glossary.GetString(1136));
			// "音量をミュートにする"
			_hstCommand.Add ("212",													DSS.GUIResourceLib.Glossary.GetString(1119));

			// "プロファイル１へ切り替え"
			_hstCommand.Add ("401",													DSS.GUIResourceLib.Glossary.GetString(2294));
			// "プロファイル２へ切り替え"
			_hstCommand.Add ("402",													DSS.GUIResourceLib.Glossary.GetString(2295));
			// "プロファイル３へ切り替え"
			_hstCommand.Add ("403",													DSS.GUIResourceLib.Glossary.GetString(2296));
			// "プロファイル４へ切り替え"
			_hstCommand.Add ("404",													DSS.GUIResourceLib.Glossary.GetString(2297));
			// "プロファイル５へ切り替え"
			_hstCommand.Add ("405",													DSS.GUIResourceLib.Glossary.GetString(2298));
			// "プロファイル６へ切り替え"
			_hstCommand.Add ("406",													DSS.GUIResourceLib.Glossary.GetString(2299));

			// "プロファイル順次切り替え"
			_hstCommand.Add ("407",													DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey(2409));

		}

		/// <summary>
		/// ボタン割り当てのソートプリファレンステーブルを作成する
		/// </summary>
		private void CreateSortPreferenceTable()
		{
			// Unlike the name table, this one is keyed by the boxed PhysicalButtonID value itself,
			// which matches how SortButtonList indexes it.
			_hstSortTable.Clear();

			// Ranks run from 1 to 22, all below 30, so adding the Shift offset of 30 or the Ctrl
			// offset of 60 in SortButtonList never overlaps a plain rank.
			_hstSortTable.Add(PhysicalButtonID.NEW,				1	);
			_hstSortTable.Add(PhysicalButtonID.INSERT,			2	);
			_hstSortTable.Add(PhysicalButtonID.REC,				3	);
			_hstSortTable.Add(PhysicalButtonID.STOP,			4	);
			_hstSortTable.Add(PhysicalButtonID.PLAY,			5	);
			_hstSortTable.Add(PhysicalButtonID.REV,				6	);
			_hstSortTable.Add(PhysicalButtonID.INDEX,			7	);
			_hstSortTable.Add(PhysicalButtonID.REW,				8	);
			_hstSortTable.Add(PhysicalButtonID.FF,				9	);
			_hstSortTable.Add(PhysicalButtonID.VOLUME_UP,		10	);
			_hstSortTable.Add(PhysicalButtonID.VOLUME_DOWN,		11	);
			_hstSortTable.Add(PhysicalButtonID.MOUSE_L,			12	);
			_hstSortTable.Add(PhysicalButtonID.MOUSE_R,			13	);
			_hstSortTable.Add(PhysicalButtonID.TRACKBALL,		14	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_F,		15	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_G,		16	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_H,		17	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_A,		18	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_B,		19	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_C,		20	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_D,		21	);
			_hstSortTable.Add(PhysicalButtonID.BUTTON_E,		22	);

		}

		/// <summary>
		/// 機種毎の個別設定を行う
		/// </summary>
		protected override void SetEachProfileSettings()
		{
			// ハッシュテーブルの作成
			CreatePhysicalButtonIDHashtable();

			// コマンドハッシュテーブルの作成
			CreateCommandHashtable();

			// コントロールの設定
			SetControls();

		}

		/// <summary>
		/// CallLoadOptionsラッパ
		/// </summary>
		public override void CallLoadOptions ()
		{
			// Forwards directly to LoadOptions with no work of its own.
			LoadOptions ();
		}

		/// <summary>
		/// ボタン項目に表示する文字列を作成する
		/// </summary>
		/// <param name="enumPhysiacalButtonID">フィジカルボタンＩＤ</param>
		/// <param name="blnShift">Shiftフラグ</param>
		/// <param name="blnCtrl">Ctrlフラグ</param>
		protected string CreateButtonItemName(PhysicalButtonID enumPhysiacalButtonID, bool blnShift, bool blnCtrl)
		{
			string strText;
			// The Shift prefix is placed before the Ctrl prefix, so a button with both flags reads
			// Shift label, Ctrl label, then button name.
			string strShift = DSS.GUIResourceLib.Glossary.GetString(1764/*SHIFT*/) + " + ";
			string strCtrl = DSS.GUIResourceLib.Glossary.GetString(1633/*CTRL*/) + " + ";

			strText = "";
			if (blnShift)
				strText += strShift;
			if (blnCtrl)
				strText += strCtrl;
			// A button ID missing from the name table yields null, and adding null to a string
			// adds nothing, so the label keeps only any modifier prefixes.
			strText += _hstPhysicalButtonID[enumPhysiacalButtonID.ToString()]?.ToString();

			return strText;

		}

		/// <summary>
		/// ボタン項目をソートする
		/// </summary>
		protected void SortButtonList()
		{
			int 							intSize;

			// With zero or one entries the outer loop does not run and the list is left unchanged;
			// _arrButtonList must not be null.
			intSize = _arrButtonList.Count;
			// Exchange sort: each pass compares position i with every later position and swaps
			// whenever the earlier entry weighs more, so position i ends up holding the smallest
			// remaining weight.
			for (int i = 0; i < (intSize-1); i++)
			{
				for (int j = (i + 1); j < intSize; j++)
				{
					CfgDvButtonAssign cfgButtonA = (CfgDvButtonAssign)_arrButtonList[i];
					CfgDvButtonAssign cfgButtonB = (CfgDvButtonAssign)_arrButtonList[j];

					// ハッシュテーブルからボタンNoを取得し、シフト、コントロールフラグを考慮して数値化
					int intButtonNumA = (int)_hstSortTable[(PhysicalButtonID)cfgButtonA.uiId] + (Convert.ToInt32(cfgButtonA.uiShift) * 30) + (Convert.ToInt32(cfgButtonA.uiCtrl) * 60);
					int intButtonNumB = (int)_hstSortTable[(PhysicalButtonID)cfgButtonB.uiId] + (Convert.ToInt32(cfgButtonB.uiShift) * 30) + (Convert.ToInt32(cfgButtonB.uiCtrl) * 60);

					// Entries with equal weight are not swapped.
					if (intButtonNumA > intButtonNumB)
					{
						CfgDvButtonAssign cfgButtonSwap = cfgButtonB;
						cfgButtonB = cfgButtonA;
						cfgButtonA = cfgButtonSwap;
						// The swapped local copies are written back to both positions, because
						// swapping the locals alone would not change the list.
						_arrButtonList[i] = cfgButtonA;
						_arrButtonList[j] = cfgButtonB;
					}
				}
			}
		}

		/// <summary>
		/// ファイルを出力する。
		/// </summary>
		/// <param name="strFilePath">出力先のファイルパス</param>
		public virtual void ExportSettings(string strFilePath)
		{
			return;
		}

		/// <summary>
		/// リストコントロールクリックイベント
		/// </summary>
		void ListViewEx_ItemButtonClick (object sender, ListViewButtonEventArgs e)
		{
			// With MultiSelect off, at most one row is selected; a click with nothing selected is
			// ignored.
			if ( lvwAssign.SelectedItems.Count == 0 )
			{
				return;
			}
			ListViewItem lviSelItem = lvwAssign.SelectedItems[0];

			// The row index is used only while it falls inside _arrButtonList, so a list view with
			// more rows than entries cannot cause an out-of-range index.
			if ( _arrButtonList != null && _arrButtonList.Count > lviSelItem.Index )
			{
				_ = (CfgDvButtonAssign)_arrButtonList[lviSelItem.Index];
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not from a
			// finalizer, and the base class always runs its own cleanup afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwAssign = new ListViewEx();
			this.SuspendLayout();
			// 
			// lvwAssign
			// 
			this.lvwAssign.FullRowSelect = true;
			this.lvwAssign.GridLines = true;
			this.lvwAssign.HideSelection = false;
			this.lvwAssign.Location = new System.Drawing.Point(15, 10);
			this.lvwAssign.MultiSelect = false;
			this.lvwAssign.Name = "lvwAssign";
			this.lvwAssign.Size = new System.Drawing.Size(605, 502);
			this.lvwAssign.TabIndex = 1;
			this.lvwAssign.UseCompatibleStateImageBehavior = false;
			this.lvwAssign.View = System.Windows.Forms.View.Details;
			// 
			// DeviceDirectrecCommonAppDetailUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lvwAssign);
			this.Name = "DeviceDirectrecCommonAppDetailUC";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
