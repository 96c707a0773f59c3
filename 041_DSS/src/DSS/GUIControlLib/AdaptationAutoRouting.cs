/*
 * Holds the automatic adaptation-data routing settings as a property-grid page. There are two
 * settings: an on/off flag and a route, where the route is stored as a uint enum value but exposed
 * as localized text. Static converters map between the uint, the AdaptationRoute enum and two
 * glossary strings, which ToText and ToUint load lazily on first use. IsCancelEnabledChanged
 * checks a pending grid edit and tells the caller whether to drop it; along the way it may prompt,
 * open the routing dialog and set Enabled and Route itself. Clone copies the values and subscribes
 * the same change handlers to the copy.
 */
namespace DSS.GUIControlLib
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using GUIResourceLib;
	using OptionManagement;

	[TypeConverter(typeof(AdaptationAutoRoutingPropertySortableTypeConverter))]
	public class AdaptationAutoRouting : PropertyPage, ICloneable
	{
		#region 変数

		private bool _locked;
		private bool _enabled;
		private uint _route;

		#endregion

		#region プロパティ

		#region ロック状態
		[Browsable(false)]
		internal bool Locked
		{
			get { return _locked; }
			set
			{
				// Locking forces ReadOnly on, but unlocking leaves ReadOnly as it is.
				_locked = value;
				if (_locked)
					ReadOnly = true;
			}
		}
		#endregion

		#region 適応に投入
		[TypeConverter(typeof(BoolConverter))]
		[ResourceDescription(4732)]
		[DefaultValue(false)]
		[ReadOnly(false)]
		[ResourceDisplayName(1558)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				//プロパティ変更通知
				OnPropertyChanged();
			}
		}
		#endregion

		#region 投入先
		[ResourceDescription(4734)]
		[ReadOnly(false)]
		[ResourceDisplayName(4733)]
		[RefreshProperties(RefreshProperties.All)]
		public string Route
		{
			// A stored value that matches neither known route is shown as the AddToWaitingList
			// text, via ToAdaptationRoute's fallback.
			get { return ToText(_route); }
			set
			{
				// Any text other than the router-destination text, including null, is stored as
				// AddToWaitingList.
				_route = ToUint(value);
				//プロパティ変更通知
				OnPropertyChanged();
			}
		}
		#endregion

		#endregion

		#region コンストラクタ

		public AdaptationAutoRouting()
		{
			_enabled = false;
			_route = (uint)AdaptationRoute.AddToWaitingList; // default value
		}

		public AdaptationAutoRouting(AdaptationAutoRouting source)
			: this()
		{
			_enabled = source.Enabled;
			// Route is read as text, so the value round-trips through ToUint. Locked is copied
			// straight to the field, so the copy's ReadOnly is not forced here.
			_route = ToUint(source.Route);
			_locked = source.Locked;
		}

		#endregion

		/// <summary>
		/// Returns true when turning Enabled on should be cancelled. Only a false-to-true change is
		/// checked, and it may show dialogs.
		/// </summary>
		public bool IsCancelEnabledChanged(PropertyDescriptor property, object value)
		{
			// 自動適応データ投入設定以外が更新された場合
			// そのまま早期リターン処理に移行
			if (property.Name != "Enabled")
				return false;

			// This is true only when value is a boxed bool equal to true, so the checks below run
			// only for a false-to-true change of Enabled.
			bool valueIsBoolean = value is bool && (bool)value;
			// 自動適応データ投入設定かつ更新値がTrueのとき
			if (!_enabled && valueIsBoolean)
			{
				// 投入先がルーティング先のとき
				if (_route == (uint)AdaptationRoute.RouterDestination)
				{
					CfgWfVRAdaptationRoutingRule rule = GetConfigRoutingRule();
					// A failed config read returns null, and it is handled the same way as an
					// empty rule list.
					if (rule == null || rule.RuleList == null || rule.RuleList.Count < 1)
					{
						// 3.2.1 F2-3) 投入先設定情報が無い場合(新規/非新規共に)は、確認メッセージを表示する
						if (MessageBox.Show(Glossary.GetString(4738),
										Glossary.GetString(4729),
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question) == DialogResult.Yes)
						{

							// 「はい」を押下時は適応投入先の設定ダイアログを表示させる(引数：適応データ投入設定を強制的に有効　→　キャンセルの場合は自動適応データ投入設定は有効化しない)
							bool enabled = true;
							AdaptationRoute route = ToAdaptationRoute(this.Route);

							// The dialog gets the current route by ref. Its result is applied only
							// when it returns true, and both setters raise PropertyChanged.
							if (PropertyAdaptationAutoRouting.ShowAdaptationAutoRoutingDialog(ref enabled, ref route))
							{
								this.Enabled = enabled;
								this.Route = ToText(route);
							}

							// The outcome depends on Enabled after the dialog. If the dialog
							// switched it on, the pending edit is not cancelled; otherwise it is.
							if (this.Enabled)
							{
								return false;
							}

							return true;
						}
						else
						{
							// 「いいえ」を押下時は自動適応データ投入設定を変更しない
							return true;
						}
					}
				}

				// This is reached when the route is not the router destination or when rules
				// exist. Only a No answer cancels the edit.
				if (ShowMessageBoxAdaptationDataRoutingConfirm() == DialogResult.No)
				{
					return true;
				}
			}

			return false;
		}

		#region ConfigRoutingRule 設定値取得
		private CfgWfVRAdaptationRoutingRule GetConfigRoutingRule()
		{

			CfgWfVRAdaptationRoutingRule configRoutingRule;
			// On a non-OK result or a null rule, the error is logged and null is returned to
			// IsCancelEnabledChanged.
			if (UtilDataManager.GetInstance().AppropriateOptionManager.
				GetCfgWfVRAdaptationRoutingRule(out configRoutingRule)
				!= Return.OK || configRoutingRule == null)
			{
				Log.Output(Log.LogType.Error,
					System.Reflection.MethodBase.GetCurrentMethod(),
					"optionManager.GetCfgWfVRAdaptationRoutingRule()に失敗");
				return null;
			}

			return configRoutingRule;
		}
		#endregion

		public static DialogResult ShowMessageBoxAdaptationDataRoutingConfirm()
		{
			// The caption depends on whether the cached option manager exists and has a UI model
			// type other than AppTypeNone.
			bool isENSpeakerModeManagement = true;
			IOptionManager cacheOptionManager
				= UtilDataManager.GetInstance().OptionManager.cacheOptionManager;
			if (cacheOptionManager == null
				|| cacheOptionManager.uiModelType ==
				(uint)UiModelType.AppTypeNone)
			{
				isENSpeakerModeManagement = false;
			}
			string settingName = string.Empty;
			// 3.2.1 F2-1) 適応データ投入設定「はい」押下時は警告メッセージを表示する。
			if (UtilDataManager.GetInstance().ModuleType == ModuleType.ModuleTypeNScheduler)
			{
				settingName = Glossary.GetString(4727);
			}
			else
			{
				settingName = Glossary.GetString(4729);	//適応データ投入
			}

			string message = string.Format(Glossary.GetString(4748), settingName);

			string caption = string.Empty; //"警告メッセージ"
			if (isENSpeakerModeManagement)
			{
				caption = Glossary.GetString(2229);
			}
			else
			{
				caption = Glossary.GetString(1667);
			}
			return MessageBox.Show(
				message,
				caption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
		}

		public static OptionManagement.AdaptationRoute ToAdaptationRoute(uint source)
		{
			switch (source)
			{
				case ((uint)AdaptationRoute.AddToWaitingList):
					return OptionManagement.AdaptationRoute.AddToWaitingList;
				case ((uint)AdaptationRoute.RouterDestination):
					return OptionManagement.AdaptationRoute.RouterDestination;
				// Unknown numbers fall back to AddToWaitingList, which is also the constructor
				// default.
				default:
					return OptionManagement.AdaptationRoute.AddToWaitingList;
			}
		}

		public static OptionManagement.AdaptationRoute ToAdaptationRoute(string source)
		{
			return ToAdaptationRoute(ToUint(source));
		}

		static string AddToWaitingListText = string.Empty;
		static string DestinationFolderReceiverText = string.Empty;
		public static string ToText(OptionManagement.AdaptationRoute source)
		{
			// The display strings are fetched before the switch, so the first call never returns
			// the initial empty strings.
			InitializePropertyText(); // Class初期化

			switch (source)
			{
				case OptionManagement.AdaptationRoute.AddToWaitingList:
					return AddToWaitingListText;
				case OptionManagement.AdaptationRoute.RouterDestination:
					return DestinationFolderReceiverText;
				default:
					return DestinationFolderReceiverText;
			}
		}
		public static string ToText(uint source)
		{
			return ToText(ToAdaptationRoute(source));
		}

		// プロパティの値(定数文字列)から、対応する enum値(uint型) を参照します.
		public static uint ToUint(string source)
		{
			InitializePropertyText(); // Class初期化

			// This is an exact string comparison against the cached glossary text.
			if (source == DestinationFolderReceiverText)
			{
				return (uint)AdaptationRoute.RouterDestination;
			}
			else
			{
				return (uint)AdaptationRoute.AddToWaitingList;
			}
		}
		public static void InitializePropertyText()
		{
			//UI表示用文言の取得
			if (string.IsNullOrEmpty(AddToWaitingListText))
			{
				AddToWaitingListText = Glossary.GetString(4735);
				DestinationFolderReceiverText = Glossary.GetString(4737);
			}
		}

		public override string ToString()
		{
			return "";
		}

		#region ICloneable メンバ

		public object Clone()
		{
			AdaptationAutoRouting clone = new AdaptationAutoRouting(this);
			// Every handler held by the base page is subscribed to the clone as well, so edits on
			// either object notify the same listeners.
			foreach (var item in PropertyChangedDelagete)
			{
				clone.PropertyChanged += item;
			}

			return clone;
		}

		#endregion
	}
}
