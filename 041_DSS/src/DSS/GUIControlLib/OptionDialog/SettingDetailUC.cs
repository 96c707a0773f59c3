/*
 * Base for one detail page of the settings screen: derived pages override the protected hooks, and
 * the owning SettingUC drives them through CallSetEachProfileSettings, CallLoadOptions and
 * WriteBackOptions. Setup runs the profile-specific initialisation first and loads values only
 * when a cache option manager is set; after loading, the base LoadOptions reapplies each
 * LockGroupBox's lock state. Control events wired through SetControlChandedEvent and
 * AddLockCheckedEvent all funnel into Control_Changed and ApplySetting, which raise OptionEdited
 * unless _blnDataLoading or SkipOnOptionEdit is set. Validation is CheckForLack, then CheckValue.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// 設定画面の詳細設定ページ（SettingUC の右側に表示される 1 ページ）の基底クラスです。
	/// キャッシュオプションマネージャーから値を読み込み（LoadOptions）、検査して書き戻します（WriteBackOptions）。
	/// 値が変更されると OptionEdited を、別カテゴリへのリンクが押されると CategoryChanged を通知します。
	/// </summary>
	public class SettingDetailUC : UserControl
	{
		#region フィールド
		/// <summary>データロード中（ロード中の変更は編集として通知しない）</summary>
		protected bool _blnDataLoading;
		/// <summary>戻り先カテゴリ</summary>
		protected string _strReturnCategory;
		/// <summary>戻り先サブカテゴリ</summary>
		protected string _strReturnSubCategory;

		/// <summary>このページを表示している設定画面</summary>
		public SettingUC parentSettingUC;
		/// <summary>デバイス設定ページが編集するデバイスのキャッシュ</summary>
		public CfgDvDevice cacheDevice;

		/// <summary>
		/// Reached by derived pages through the virtual CacheOptionManager property;
		/// CallSetEachProfileSettings reads it to decide whether to load values.
		/// </summary>
		private CacheOptionManager cacheOptionManager;
		private OptionBaseForm.ProfileType profile;
		private string profileName;
		private string deviceName;
		private bool skipOnOptionEdit;
		private bool keepLinkReturnButtonVisible;
		#endregion

		#region イベント
		/// <summary>適用ボタンが有効かどうかの問い合わせ</summary>
		public event CheckEventHandler CheckApply;
		/// <summary>設定が変更された</summary>
		public event SimpleEventHandler OptionEdited;
		/// <summary>別のカテゴリへの移動要求</summary>
		public event SetCategoryChangeEventHander CategoryChanged;
		/// <summary>フォルダの設定が変わった</summary>
		public event FolderInformationChangeEventHandler FolderInformationChanged;
		/// <summary>プロファイルが変更された</summary>
		public event ProfileChangeEventHandler ProfileChanged;
		/// <summary>プロファイルが削除された</summary>
		public event ProfileChangeEventHandler ProfileDeleted;
		#endregion

		#region プロパティ
		/// <summary>キャッシュオプションマネージャー</summary>
		public virtual CacheOptionManager CacheOptionManager
		{
			get { return cacheOptionManager; }
			set { cacheOptionManager = value; }
		}

		/// <summary>プロファイル種類</summary>
		public OptionBaseForm.ProfileType Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		/// <summary>プロファイル名</summary>
		public string ProfileName
		{
			get { return profileName; }
			set { profileName = value; }
		}

		/// <summary>デバイス名（オプションの /Device/{名前} の名前）。設定されていなければキャッシュのデバイス名</summary>
		public string DeviceName
		{
			get
			{
				// An explicitly set name wins, even an empty string; only a null name falls back
				// to the cached device's strName, and if both are null the result is null.
				if (deviceName == null && cacheDevice != null)
					return cacheDevice.strName;
				return deviceName;
			}
			set { deviceName = value; }
		}

		/// <summary>true の間の変更は編集として通知しない</summary>
		public bool SkipOnOptionEdit
		{
			get { return skipOnOptionEdit; }
			set { skipOnOptionEdit = value; }
		}

		/// <summary>カテゴリを離れても戻るボタンを表示したままにするかどうか</summary>
		public bool KeepLinkReturnButtonVisible
		{
			get { return keepLinkReturnButtonVisible; }
			set { keepLinkReturnButtonVisible = value; }
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SettingDetailUC()
		{
			_blnDataLoading = false;
			this.Dock = DockStyle.Fill;
		}

		#region 派生クラスが実装するメソッド
		/// <summary>プロファイル種類に応じてページを初期化します</summary>
		protected virtual void SetEachProfileSettings()
		{
		}

		/// <summary>
		/// 値を読み込んだ後に呼ばれ、ロック状態をコントロールに反映します（ロード中は何もしません）。
		/// </summary>
		protected virtual void LoadOptions()
		{
			// While _blnDataLoading is set the lock state is not reapplied, so derived pages that
			// set the flag around their own loading skip this step.
			if (_blnDataLoading)
				return;

			ReflectLockState(this.Controls);
		}

		/// <summary>入力欠如検査（true:OK）</summary>
		protected virtual bool CheckForLack()
		{
			return true;
		}

		/// <summary>値検査（true:OK）</summary>
		protected virtual bool CheckValue()
		{
			return true;
		}

		/// <summary>
		/// 入力を検査します。派生クラスは検査が通ったときに値をキャッシュに書き戻します。
		/// </summary>
		/// <returns>true:書き戻し可</returns>
		public virtual bool WriteBackOptions()
		{
			// CheckForLack runs first and short-circuits: when it fails, CheckValue is never
			// called, so value checks only run once every required input is present.
			if (!CheckForLack())
				return false;

			return CheckValue();
		}

		/// <summary>戻るボタンを表示します</summary>
		public virtual void ShowLinkReturnButton()
		{
		}

		/// <summary>戻るボタンを隠します</summary>
		public virtual void HideLinkReturnButton()
		{
		}

		/// <summary>別のキャッシュオプションマネージャーで読み込み直します</summary>
		public virtual void ResetCacheOptionManager(CacheOptionManager cacheOptionManager)
		{
			// The manager is replaced before reloading so that the derived LoadOptions reads from
			// the new one; unlike CallSetEachProfileSettings, this reloads even when the new
			// manager is null.
			this.CacheOptionManager = cacheOptionManager;
			CallLoadOptions();
		}
		#endregion

		#region 公開メソッド
		/// <summary>プロファイル種類に応じた初期化と、値の読み込みを行います</summary>
		public void CallSetEachProfileSettings()
		{
			SetEachProfileSettings();
			// Without a manager only the profile setup runs; a later ResetCacheOptionManager
			// performs the load.
			if (this.CacheOptionManager != null)
			{
				CallLoadOptions();
			}
		}

		/// <summary>値を読み込みます</summary>
		public virtual void CallLoadOptions()
		{
			LoadOptions();
		}

		/// <summary>戻り先を設定します</summary>
		public void SetReturnCategory(string strCategory, string strSubCategory)
		{
			_strReturnCategory = strCategory;
			_strReturnSubCategory = strSubCategory;
		}

		/// <summary>フォーカスを次のコントロールに移します</summary>
		public void ProcessForwardTab()
		{
			this.ProcessTabKey(true);
		}
		#endregion

		#region 通知
		/// <summary>
		/// 値が変更されたことを通知します（ロード中・SkipOnOptionEdit 中は通知しません）。
		/// </summary>
		protected void ApplySetting()
		{
			// Either flag suppresses the notification, so changes the code makes to controls while
			// filling them do not mark the settings as edited.
			if (_blnDataLoading || skipOnOptionEdit)
				return;

			OnOptionEdited();
		}

		/// <summary>OptionEdited を発生させます</summary>
		protected virtual void OnOptionEdited()
		{
			if (OptionEdited != null)
				OptionEdited();
		}

		/// <summary>適用ボタンが有効か（未適用の変更があるか）</summary>
		protected bool OnCheckApply()
		{
			// With no subscriber the answer is false, meaning there is no unapplied change.
			if (CheckApply != null)
				return CheckApply();
			return false;
		}

		/// <summary>別のカテゴリへの移動を要求します</summary>
		protected void OnChangeCategory(string strSourceCategory, string strSourceSubCategory, string strDestinationCategory, string strDestinationSubCategory, string strFocusControlName)
		{
			// The arguments are built even when nobody subscribes; the focus control name is set
			// on them after construction.
			CategoryChangeEventArgs objArgs = new CategoryChangeEventArgs(strSourceCategory, strSourceSubCategory, strDestinationCategory, strDestinationSubCategory);
			objArgs.FocusControlName = strFocusControlName;
			if (CategoryChanged != null)
				CategoryChanged(this, objArgs);
		}

		/// <summary>フォルダの設定が変わったことを通知します</summary>
		protected void OnFolderInformationChanged(uint uintFolderType)
		{
			if (FolderInformationChanged != null)
				FolderInformationChanged(uintFolderType);
		}

		/// <summary>プロファイルが変更されたことを通知します</summary>
		protected void OnProfileChanged(OptionManagement.XmlData profile)
		{
			if (ProfileChanged != null)
				ProfileChanged(profile);
		}

		/// <summary>プロファイルが削除されたことを通知します</summary>
		protected void OnProfileDeleted(OptionManagement.XmlData profile)
		{
			if (ProfileDeleted != null)
				ProfileDeleted(profile);
		}

		/// <summary>
		/// Runs whenever visibility flips, including when SettingUC.ChangeSubCategory hides the
		/// previous page, so leaving a page hides its return button unless
		/// KeepLinkReturnButtonVisible is true; the base call comes last, so VisibleChanged
		/// subscribers see the page after the button is hidden.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// ページを離れるときは、保持指定がなければ戻るボタンを隠す
			if (!this.Visible && !keepLinkReturnButtonVisible)
			{
				HideLinkReturnButton();
			}
			base.OnVisibleChanged(e);
		}
		#endregion

		#region ロック
		/// <summary>
		/// ロック条件：グループ・ユーザー（固定）のどちらかが設定されていればロック
		/// </summary>
		protected bool GetLockCondition(string strGroup, string strUser)
		{
			// Locked when either value is non-empty: (null, "") gives false, and ("G", null) gives
			// true.
			return !(String.IsNullOrEmpty(strGroup) && String.IsNullOrEmpty(strUser));
		}

		/// <summary>ロック状態をコントロールに反映し直します</summary>
		private void ReflectLockState(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				LockGroupBox lockGroup = control as LockGroupBox;
				if (lockGroup != null && !lockGroup.CheckControlView)
				{
					// Assigning the property its own value makes its setter run again, so the
					// current lock is reapplied to the freshly loaded controls; groups with
					// CheckControlView set are left alone, but the recursion still walks into
					// every child.
					lockGroup.ControlLocked = lockGroup.ControlLocked;
				}
				ReflectLockState(control.Controls);
			}
		}

		/// <summary>
		/// ロックのチェックボックス（デバイスカスタマイズツール）の変更を編集として通知するようにします
		/// </summary>
		protected void AddLockCheckedEvent(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				LockGroupBox lockGroup = control as LockGroupBox;
				if (lockGroup != null)
				{
					// Removing before adding keeps exactly one subscription when this is called
					// again, and removing a delegate that was never added has no effect.
					lockGroup.ControlLockedChanged -= new EventHandler(Control_Changed);
					lockGroup.ControlLockedChanged += new EventHandler(Control_Changed);
				}
				AddLockCheckedEvent(control.Controls);
			}
		}
		#endregion

		#region コントロール変更の通知
		/// <summary>子コントロールの値の変更を編集として通知するようにします</summary>
		protected void SetControlChandedEvent(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				// Each control is wired and then its children, so controls nested in group boxes
				// or panels are covered at any depth.
				SetControlChandedEvent(control);
				SetControlChandedEvent(control.Controls);
			}
		}

		private void SetControlChandedEvent(Control control)
		{
			// Unsubscribing first stops repeated calls from attaching Control_Changed twice; a new
			// EventHandler for the same instance method compares equal, so the removal finds the
			// earlier one. The removal also walks the children, which the caller then wires again.
			RemoveControlChandedEvent(control);
			// Only one event per control type is watched: a ComboBox reports selection changes,
			// not typed text, and NumericUpDown has its own branch because it is not a
			// TextBoxBase.
			if (control is CheckBox)
				((CheckBox)control).CheckedChanged += new EventHandler(Control_Changed);
			else if (control is RadioButton)
				((RadioButton)control).CheckedChanged += new EventHandler(Control_Changed);
			else if (control is ComboBox)
				((ComboBox)control).SelectedIndexChanged += new EventHandler(Control_Changed);
			else if (control is NumericUpDown)
				((NumericUpDown)control).ValueChanged += new EventHandler(Control_Changed);
			else if (control is TrackBar)
				((TrackBar)control).ValueChanged += new EventHandler(Control_Changed);
			else if (control is DateTimePicker)
				((DateTimePicker)control).ValueChanged += new EventHandler(Control_Changed);
			else if (control is TextBoxBase)
				control.TextChanged += new EventHandler(Control_Changed);
		}

		/// <summary>コントロール（とその子）の値の変更を通知しないようにします</summary>
		protected void RemoveControlChandedEvent(Control control)
		{
			if (control == null)
				return;

			if (control is CheckBox)
				((CheckBox)control).CheckedChanged -= new EventHandler(Control_Changed);
			else if (control is RadioButton)
				((RadioButton)control).CheckedChanged -= new EventHandler(Control_Changed);
			else if (control is ComboBox)
				((ComboBox)control).SelectedIndexChanged -= new EventHandler(Control_Changed);
			else if (control is NumericUpDown)
				((NumericUpDown)control).ValueChanged -= new EventHandler(Control_Changed);
			else if (control is TrackBar)
				((TrackBar)control).ValueChanged -= new EventHandler(Control_Changed);
			else if (control is DateTimePicker)
				((DateTimePicker)control).ValueChanged -= new EventHandler(Control_Changed);
			else if (control is TextBoxBase)
				control.TextChanged -= new EventHandler(Control_Changed);

			// Unlike the wiring side, removal recurses here itself, so detaching a container
			// detaches every control below it.
			foreach (Control child in control.Controls)
			{
				RemoveControlChandedEvent(child);
			}
		}

		private void Control_Changed(object sender, EventArgs e)
		{
			// ラジオボタンはチェックが付いた側だけを数える
			RadioButton radio = sender as RadioButton;
			// Switching radio buttons raises CheckedChanged on both the button losing the check
			// and the one gaining it; ignoring the unchecked one gives one notification per
			// switch.
			if (radio != null && !radio.Checked)
				return;

			ApplySetting();
		}
		#endregion

		#region 値とコントロールの変換
		/// <summary>1 なら true</summary>
		protected bool UintToBool(uint value)
		{
			// Only exactly 1 maps to true; 0, 2 or any other value gives false.
			return (1 == value);
		}

		/// <summary>true なら 1、false なら 0</summary>
		protected uint BoolToUint(bool value)
		{
			return (value ? 1u : 0u);
		}

		/// <summary>数値から列挙値を取得します</summary>
		protected object GetEnumFromValue(Type enumType, int value)
		{
			return Enum.ToObject(enumType, value);
		}

		/// <summary>コントロールの文字列をグロッサリーの ID から設定します（同じ位置どうし）</summary>
		protected void SetControlText(Control[] controls, int[] textIds)
		{
			if (controls == null || textIds == null)
				return;

			// Pairs controls and IDs by position and stops at the shorter array, so with 3
			// controls and 2 IDs the third control keeps its text; null controls are skipped.
			for (int i = 0; i < controls.Length && i < textIds.Length; i++)
			{
				if (controls[i] != null)
					controls[i].Text = Glossary.GetString(textIds[i]);
			}
		}

		/// <summary>ラジオボタン群の index 番目にチェックを付けます（範囲外・null なら何もしません）</summary>
		protected void CheckedRadioButton(RadioButton[] radioButtons, uint index)
		{
			// The index is unsigned, so only the upper bound needs checking: with 3 buttons, index
			// 3 leaves every button as it is.
			if (radioButtons == null || index >= radioButtons.Length || radioButtons[index] == null)
				return;

			radioButtons[index].Checked = true;
		}

		/// <summary>ラジオボタン群のチェックをすべて外します</summary>
		protected void UnCheckedRadioButton(RadioButton[] radioButtons)
		{
			if (radioButtons == null)
				return;

			foreach (RadioButton radioButton in radioButtons)
			{
				if (radioButton != null)
					radioButton.Checked = false;
			}
		}

		/// <summary>チェックが付いているラジオボタンの位置（なければ -1）</summary>
		protected int GetCheckedRadioButtonIndex(RadioButton[] radioButtons)
		{
			if (radioButtons == null)
				return -1;

			// Returns the first checked position, so if several buttons are checked the lowest
			// index wins; null entries are skipped.
			for (int i = 0; i < radioButtons.Length; i++)
			{
				if (radioButtons[i] != null && radioButtons[i].Checked)
					return i;
			}
			return -1;
		}

		/// <summary>コンボボックスの項目を設定し直します</summary>
		protected void SetComboItems(ComboBox comboBox, IEnumerable items)
		{
			// BeginUpdate and EndUpdate hold off redrawing while the list is rebuilt; a null items
			// argument leaves the box empty.
			comboBox.BeginUpdate();
			comboBox.Items.Clear();
			if (items != null)
			{
				foreach (object item in items)
				{
					comboBox.Items.Add(item);
				}
			}
			comboBox.EndUpdate();
		}

		/// <summary>コンボボックスの index 番目を選択します（範囲外なら選択なし）</summary>
		protected void SelectedComboBox(ComboBox comboBox, uint index)
		{
			// Out-of-range indexes clear the selection: with 3 items, index 2 selects the last
			// item and index 3 gives -1.
			comboBox.SelectedIndex = (index < comboBox.Items.Count) ? (int)index : -1;
		}

		/// <summary>有効ビット（bitIndex 番目のビット）が立っていればコントロールを有効にします</summary>
		protected void SetControlEnabled(Control control, int bitIndex, long sourceBit)
		{
			if (control == null)
				return;

			// Shifts the wanted bit down to position 0: bitIndex 3 with sourceBit 10 (binary 1010)
			// gives 1 and enables the control, bitIndex 2 gives 0 and disables it, and a negative
			// index always disables it.
			control.Enabled = (bitIndex >= 0) && ((sourceBit >> bitIndex) & 1) == 1;
		}

		/// <summary>ラジオボタン群のそれぞれを、対応する有効ビットで有効・無効にします</summary>
		protected void SetControlEnabled(RadioButton[] radioButtons, int[] bitIndexes, long sourceBit)
		{
			if (radioButtons == null || bitIndexes == null)
				return;

			// Buttons and bit indexes pair by position up to the shorter array; buttons past that
			// keep their current Enabled state, and null buttons are skipped by the single-control
			// overload.
			for (int i = 0; i < radioButtons.Length && i < bitIndexes.Length; i++)
			{
				SetControlEnabled(radioButtons[i], bitIndexes[i], sourceBit);
			}
		}
		#endregion
	}
}
