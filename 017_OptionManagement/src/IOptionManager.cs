/*
 * Holds the lookup table for reading and editing two XML stores: a Profile document split into
 * AuthorInformation and TranscriptionInformation sections, and a Preferences document addressed as
 * /root/module[@type={0}]. Most Profile XPaths take the section name (strDm or strTm) through {0},
 * with {1} and {2} taking a folder type, device name, button or element id; others are pinned to
 * one section. Fragments starting with a slash are appended to a base path, and bare strings are
 * element or attribute names. Protected fields hold the loaded documents, odProfile wraps the
 * profile in OdProfileData, and Initialize records the model and module type.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics; //debug

using OptionXML;


namespace OptionManagement
{
    /// <summary>
    /// クラス説明
    /// </summary>
    public partial class IOptionManager
    {
        //↓↓ AUTOCOLLECTION
        #region 定数
        //レジストリ
        private const string cstrRegKeyWindowsCurrentVersion = @"SOFTWARE\Microsoft\Windows\CurrentVersion";    //MSWindowsKey
        /// <summary>
        /// Registry value name meant to be read under cstrRegKeyWindowsCurrentVersion. Only the
        /// string literal matters at lookup time, so the constant can be renamed without effect.
        /// The text itself must match the stored value name character for character apart from
        /// case, because Windows compares registry value names case-insensitively but does not
        /// tolerate any other difference.
        /// </summary>
        private const string cstrRegValMediaPathUnexpande = "MediaPathUnexpanded";
        /// <summary>
        /// Kept in the %NAME% form Windows uses for environment-variable references, with the
        /// percent signs included, so it is a token to search for or substitute inside a path
        /// string rather than a usable path. Passing a string that contains it through
        /// Environment.ExpandEnvironmentVariables replaces the token with the all-users profile
        /// folder of the machine running the code, so the expanded result differs between machines
        /// while the unexpanded text does not.
        /// </summary>
        private const string cstrEnvALLUSERSPROFILE = "%ALLUSERSPROFILE%";

        //↓↓ MYDOCUMENT
        /// <summary>common documents情報を格納しているキー情報</summary>
        private const string cstrRegKeyUserShellFolders = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders";
        /// <summary>
        /// Value name looked up under cstrRegKeyUserShellFolders. The space between the two words
        /// is part of the name and has to stay, and the verbatim @ prefix changes nothing here
        /// because the literal contains no backslash. Entries under the User Shell Folders key are
        /// commonly stored with unexpanded %...% references, so a path read through this name may
        /// still need expanding before it points at a real folder.
        /// </summary>
        private const string cstrRegValCommonDocuments = @"Common Documents";
        //↑↑ MYDOCUMENT

        //Profile要素
        /// <summary>Fixed属性名</summary>
        private const string FixedXName = "fixed";
        /// <summary>Group属性名</summary>
        private const string GroupXName = "group";

        //Xpath
        #region AuthorInformation
        /// <summary>Authorあるいは管理の基本ノード</summary>
        private const string strAuthorInformationXPath = "/Profile/AuthorInformation";
        /// <summary>TranscriptionInformation</summary>
        private const string strTranscriptionInformationXPath = "/Profile/TranscriptionInformation";
        #endregion AuthorInformation


        #region IdInformationManagement カテゴリ
        /// <summary>管理のUserIDパスワード情報のノード</summary>
        private const string strIdUserIdentifierXPath = @"/Profile/IdInformation/Property/UserIdentifier";
        /// <summary>管理のGroupIDパスワード情報のノード</summary>
        private const string strIdGroupIdentifierXPath = @"/Profile/IdInformation/Property/GroupIdentifier";

        /// <summary>TM端末のAuthorIDパスワード情報のノード</summary>
        private const string strIdAuthorIdentifierXPath
                                            = @"/Profile/IdInformation/Property/Author";

        /// <summary>TM端末のTranscriptionistIDパスワード情報のノード</summary>
        private const string strIdTranscriptionistIdentifierXPath
                                              = @"/Profile/IdInformation/Property/Transcriptionist";
        
        /// <summary>ManagementTypeの基本ノード</summary>
        private const string strMnLoggingXPath = @"/Profile/IdInformation/Management/Logging";

        /// <summary>ソフトウェアの更新のノード</summary>
        private const string strMnSoftwareUpdateXPath = @"/Profile/IdInformation/Management/SoftwareUpdate";

        /// <summary>デバイスファームウェアの更新のノード</summary>
        private const string strMnFirmwareUpdateXPath = @"/Profile/IdInformation/Management/FirmwareUpdate";

        /// <summary>デバイスファームウェアの更新のノード</summary>
        private const string strMnDeviceDetectorXPath = @"/Profile/IdInformation/Management/DeviceDetector";

        /// <summary>使用を許可するオプションのノード</summary>
        private const string strMnPermissionXPath = @"/Profile/IdInformation/Management/Permission";

        /// <summary>ワークグループのノード</summary>
        private const string strMnWorkgroupXPath = @"/Profile/IdInformation/Management/Workgroup";

        /// <summary>
        /// ViewableのXPath
        /// </summary>
        private const string strMnViewableOptionsXPath = @"/Profile/IdInformation/Management/ViewableOptions";

        /// <summary>
        /// ProvideFeedbackのXPath
        /// </summary>
        private const string strMnProvideFeedbackXPath = @"/Profile/IdInformation/Management/ProvideFeedback";

        /// <summary>
        /// 実際のXMLに存在する要素名：ProvideFeedback
        /// </summary>
        private const string strMnProvideFeedback = "ProvideFeedback";

        /// <summary>
        /// 基本要素であるManagement下の属性の名前
        /// </summary>
        private const string strMnName = "Name";

        /// <summary>
        /// 表示側の名前
        /// </summary>
        private const string strMnOrder = "Order";

        /// <summary>
        /// Managementの属性値：DM
        /// </summary>
        private const string strMnDM = "DictationModule";

        /// <summary>
        /// Managementの属性値：TM
        /// </summary>
        private const string strMnTM = "TranscriptionModule";
        #endregion IdInformation カテゴリ


        //↓↓ AUTOCOLLECTION
        #region FolderDesign定義区　（Folder表示／部署対応迄はFolderDesign専用フォルダー名テーブルを持つ）

        /// <summary>フォルダデザイン情報が記述してあるノード</summary>
        private const string strFdFolderDesignXPath = @"/Profile/{0}/FolderDesign";

        /// <summary>フォルダデザイン情報の基本ノード</summary>
        private const string strFdRootFolderXPath = @"/Profile/{0}/FolderDesign/RootFolder";

        /// <summary>フォルダデザイン情報の基本ノード</summary>
        private const string strFdRootFolderDictatioinXPath = @"/Profile/{0}/FolderDesign/RootFolder/Dictation";

        /// <summary>フォルダノードのXPath</summary>
        private const string strFdFolderXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder[@type='{1}']";

        /// <summary>フォルダリストのXPath</summary>
        private const string strFdFolderListXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder";

        /// <summary>カスタムフォルダリストを取得するXPath　Insert@1000</summary>
        private const string strFdCustomFolderListXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder[@type>='1000']";

        /// <summary>新規フォルダ作成追加位置取得用</summary>
        private const string strFdFolderListNewXPath = @"/Profile/{0}/FolderDesign/FolderList/New";

        /// <summary>フォルダリストの最後の位置取得用</summary>
        private const string strFdFolderListAddXPath = @"/Profile/{0}/FolderDesign/FolderList/Add";

        /// <summary>フォルダリストのカスタムフォルダリストの前へのつなぎ込み位置取得用</summary>
        private const string strFdFolderListDelXPath = @"/Profile/{0}/FolderDesign/FolderList/Remove";

        /// <summary>フォルダデザイン情報文字列のRootFolder直下の位置へのつなぎ込み位置取得</summary>
        /// <remarks>カスタムフォルダの表示順は追加順に並んでいる必要があるため
        /// 定義が存在しない場合に使用する定数をFolderListレベルに設定</remarks>
        private const string strFdFolderAppendXPath = @"/Profile/{0}/FolderDesign/FolderList";

        /// <summary>フォルダ　パス　XML文字列のタグ名</summary>
        private const string FdFolderTypeName = "type";

        /// <summary>フォルダ　パス　XML文字列のタグ名</summary>
        private const string FdFolderParentName = "parent";

        /// <summary>フォルダ　Villageパス　XML文字列のタグ名</summary>
        private const string FdFolderEnabledName = "Enabled";

        private const string FdFolderPathXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder[@type='{1}']/Attribultes/Path";

        /// <summary>フォルダ　Villageパス　XML文字列のタグ属性名</summary>
        private const string FdFolderEnabledXPath = @"/Profile/{0}/FolderDesign/FolderList/Folder[@type='{1}']/Attribultes/Enabled";

        /// <summary>フォルダの属性</summary>
        private const string FdFolderAttributesName = "Attribultes";

        /// <summary>フォルダの属性</summary>
        private const string FdFolderNameName = "Name";

        /// <summary>フォルダのアクション</summary>
        private const string FdFolderActionsName = "Actions";

        /// <summary>
        /// Bare element name with no leading slash, so it serves as a child name under a folder
        /// node or as the name passed when creating an element. It differs from the Queuing region
        /// constants, which carry a leading slash so they can be appended directly to
        /// strWfVRBGQueuingXPath.
        /// </summary>
        private const string FdFolderBackgroundSRQueuing = "BackgroundSRQueuing";
        /// <summary>
        /// Same element name as the one in strWfVRBGAddToQXPath, minus the leading slash. Keep the
        /// two spellings identical: one is used as a bare name and the other is appended to a path,
        /// and a mismatch would make the two forms address different elements without any error
        /// being raised.
        /// </summary>
        private const string FdFolderAddToRecognitionQueueName = "AddToRecognitionQueue";

        /// <summary>
        /// Bare element name for the adaptation queuing setting of a folder. Like the other bare
        /// names in this group, it holds no path separators, so it can be combined with a folder
        /// node's own path or used to create the element.
        /// </summary>
        private const string FdFolderAdaptationQueuing = "AdaptationQueuing";
        /// <summary>
        /// Child element name for automatic routing under the adaptation settings. Because the
        /// string is only a name, it matches a single element at whatever level it is resolved
        /// from, and it resolves to nothing if the caller starts from the wrong parent node.
        /// </summary>
        private const string FdFolderAdaptationAutoRouting = "AutoRouting";
        /// <summary>
        /// Element name for the routing target that pairs with AutoRouting. Selecting it relative
        /// to a node that lacks the element yields null from SelectSingleNode, so any reader of
        /// this name has to deal with the element being absent.
        /// </summary>
        private const string FdFolderAdaptationRoutingDestination = "RoutingDestination";

        /// <summary>フォルダのアクション/自動送信メール</summary>
        private const string XPATH_FD_FOLDER_ACTIONS_AUTO_MAIL = "/Folder/Actions/AutoSendViaEmail";

        /// <summary>フォルダのアクション/代替メールアドレス</summary>
        private const string XPATH_FD_FOLDER_ACTIONS_ALT_MAIL = "/Folder/Actions/AlternativeAutoMail";

        /// <summary>フォルダのアクション/自動送信FTP</summary>
        private const string XPATH_FD_FOLDER_ACTIONS_AUTO_FTP = "/Folder/Actions/AutoSendViaFTP";
        /// <summary>フォルダのアクション/代替FTP</summary>
        private const string XPATH_FD_FOLDER_ACTIONS_ALT_FTP = "/Folder/Actions/AlternativeAutoFTP";

        /// <summary>フォルダ種別　DMMydocument</summary>
        private const string FolderTypeDMMyDocuments = "19";

        /// <summary>フォルダ種別　TMMydocument</summary>
        private const string FolderTypeTMMyDocuments = "120";

        /// <summary>フォルダ種別　DocumentTray</summary>
        private const string FolderTypeDMDocumentTray = "18";

        /// <summary>フォルダ種別　SentItem</summary>
        private const string FolderTypeTMSentItem = "124";

        /// <summary>フォルダ属性　Adaptation</summary>
        private const string FdFolderAdaptationFolderName = "Adaptation";



        #endregion FolderDesign定義区　（Folder表示／部署対応迄はFolderDesign専用フォルダー名テーブルを持つ）
        //↑↑ AUTOCOLLECTION

        #region Workflow
        /// <summary>Workflow基本ノード</summary>
        private const string strWfRootXPath = @"/Profile/{0}/Workflow";

        // General
        /// <summary>Workflow/General基本ノード</summary>
        private const string strWfGeneralXPath = @"/Profile/{0}/Workflow/General";

        /// <summary>Workflow/Download基本ノード</summary>
        private const string strWfDownloadXPath = @"/Profile/{0}/Workflow/Download";

        /// <summary>Workflow/AdvancedDownload基本ノード</summary>
        private const string strWfAdvancedDownloadXPath = @"/Profile/{0}/Workflow/AdvancedDownload";

        /// <summary>Workflow/Import基本ノード</summary>
        private const string strWfImportXPath = @"/Profile/{0}/Workflow/Import";

        /// <summary>Workflow/RoutingManagement基本ノード</summary>
        private const string strWfRoutingXPath = @"/Profile/{0}/Workflow/AutoClassification";

        // VR
        /// <summary>Workflow/VoiceRecognition2基本ノード</summary>
        private const string WfVoiceRecognitionXPath = @"/Profile/{0}/Workflow/VoiceRecognition2";
        /// <summary>VR ディクテーションの作成方法　音声認識機能を使用する</summary>
        private const string WfVRGeneralEnableVoiceRecognitionXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/General/EnableVoiceRecognition/Enable";

        //*********************** Addition Start


        /// <summary>
        /// 音声認識適応XPath
        /// </summary>
        private const string WfVRGeneralAdaptationXPath = @"/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/General/Adaptation";
        /// <summary>
        /// 音声認識適応Fixed属性XPath
        /// </summary>
        private const string WfVRGeneralAdaptationFixedXPath = @"/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/General/Adaptation/@fixed";
        /// <summary>
        /// 音声認識適応Group属性XPath
        /// </summary>
        private const string WfVRGeneralAdaptationGroupXPath = @"/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/General/Adaptation/@group";
        /// <summary>
        /// 音声認識キューイング設定XPath(localonly)
        /// </summary>
        private const string WfVRGeneralDoAdaptationXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/General/Adaptation/DoAdaptaion";
        /// <summary>
        /// 音声認識Adaptation routing RuleListXPath
        /// </summary>
        private const string WfVRGeneralRuleListXPath = @"/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/General/Adaptation/RuleList";
        


        //*********************** Addition End


        /// <summary>Workflow/VoiceRecognition: the recognition of dictations by the speech application</summary>
        private const string strWfVoiceRecognitionXPath = @"/Profile/{0}/Workflow/VoiceRecognition";

        /// <summary>Workflow/VoiceRecognition2/General基本ノード</summary>
        private const string strWfVRGeneralXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/General";

        /// <summary>Workflow/VoiceRecognition2/Real-time基本ノード</summary>
        private const string strWfVRRealtimeXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/Real-time";

        /// <summary>Workflow/VoiceRecognition2/Background基本ノード</summary>
        private const string strWfVRBackgroundXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/Background";

        /// <summary>Workflow/VoiceRecognition2/TextCorrection基本ノード</summary>
        private const string strWfVRTextCorrectionXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/TextCorrection";
        /// <summary>
        /// 音声認識結果エディタXPath
        /// </summary>
        private const string WfVRTextCorrectionExportFolderXPath = "/Profile/{0}/Workflow/VoiceRecognition2/TextCorrection/Finishing/ExportFolder";
        /// <summary>
        /// 文字置換ルールダイアログXPath
        /// </summary>
        private const string WfVRTextCorrectionFieldReplaceXPath = "/Profile/{0}/Workflow/VoiceRecognition2/TextCorrection/FieldReplace";

        /// <summary>Workflow/VoiceRecognition2/Template基本ノード</summary>
        private const string strWfVRTemplateXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/Template";

        /// <summary>Workflow/VoiceRecognition2/DNS基本ノード</summary>
        private const string strWfVRDNSXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS";

        /// <summary>
        /// 音声認識プロファイル
        /// </summary>
        private const string WfVRDNSActiveProfileXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile";
        /// <summary>
        /// 音声認識プロファイルFixed属性
        /// </summary>
        private const string WfVRDNSActiveProfileFixedXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/@fixed";
        /// <summary>
        /// 音声認識プロファイルGroup属性
        /// </summary>
        private const string WfVRDNSActiveProfileGroupXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/@group";
        /// <summary>
        /// 音声認識プロファイルUseName属性
        /// </summary>
        private const string WfVRDNSActiveProfileUseNameXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/UseName";
        /// <summary>
        /// 音声認識プロファイルAuthorID属性
        /// </summary>
        private const string WfVRDNSActiveProfileAuthorIDXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/AuthorID";
        /// <summary>
        /// 音声認識プロファイルVocabulary属性
        /// </summary>
        private const string WfVRDNSActiveProfileVocabularyXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/Vocabulary";
        /// <summary>
        /// 音声認識プロファイルRT音声辞書属性
        /// </summary>
        private const string WfVRDNSActiveProfileRTDicSourceXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/RTDicSource";
        /// <summary>
        /// 音声認識プロファイルBG音声辞書属性
        /// </summary>
        private const string WfVRDNSActiveProfileBGDicSourceXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/ActiveProfile/BGDicSource";

        /// <summary>
        /// 音声認識マッピングXPath
        /// </summary>
        private const string WfVRDNSMapXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/Map";
        /// <summary>
        /// 音声認識マッピングルールXPath
        /// </summary>
        private const string WfVRDNSMapRuleXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/Map/MappingList/Rule";

        /// <summary>
        /// 音声認識音声プロンプトXPath
        /// </summary>
        private const string strWfVRDNSPromptOptionXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/DNS/PromptOption";
        // Receive
        /// <summary>Workflow/Receive基本ノード</summary>
        private const string strWfReceiveXPath = @"/Profile/{0}/Workflow/Receive";

        // AutoCollection
        /// <summary>Workflow/AutoCollection基本ノード</summary>
        private const string strWfAutoCollectionXPath = @"/Profile/{0}/Workflow/AutoCollection";

        // Worktype
        /// <summary>Workflow/DefaultWorktype基本ノード</summary>
        private const string strWfWorktypeXPath = @"/Profile/{0}/Workflow/Worktype";

        // Logging
        /// <summary>Workflow/Logging基本ノード</summary>
        private const string strWfLoggingXPath = @"/Profile/{0}/Workflow/Logging";

        /// <summary>
        /// 認識適応Simple分配ルール
        /// </summary>
        private const string WfVRAdaptationRoutingRuleListXPath = "/Profile/TranscriptionInformation/Workflow/VoiceRecognition2/AdaptationRoutingRuleList";

        /// <summary>MappingList名</summary>
        private const string WfVRDNSMapMappingListXName = "MappingList";
        /// <summary>Rule名</summary>
        private const string WfVRDNSMapRuleXName = "Rule";
        /// <summary>Profile属性名</summary>
        private const string WfVRDNSMapRuleZalmeroProfileXName = "zalmeroProfile";
        /// <summary>AuthorID属性名</summary>
        private const string WfVRDNSMapRuleAuthorIDXName = "authorID";
        /// <summary>Vocabulary属性名</summary>
        private const string WfVRDNSMapRuleVocabularyXName = "vocabulary";
        /// <summary>dicSource属性名</summary>
        private const string WfVRDNSMapRuleDicSourceBGXName = "dicSource";
        /// <summary>dictSourceStr属性名</summary>
        private const string WfVRDNSMapRuleDicSourceBGStrXName = "dicSourceStr";
        /// <summary>dicSourceRT属性名</summary>
        private const string WfVRDNSMapRuleDicSourceRTXName = "dicSourceRT";
        /// <summary>dictSourceStr属性名</summary>
        private const string WfVRDNSMapRuleDicSourceRTStrXName = "dicSourceRTStr";
        /// <summary>default属性名</summary>
        private const string WfVRDNSMapRuleDefaultXName = "default";

        #region Authorタブ

        /// <summary>通知・受信・通知結果返信　設定情報の基本ノード</summary>
        private const string strWfNotificationXPath = @"/Profile/TranscriptionInformation/Workflow/Notification";

        /// <summary>ルーティング・完了通知設定情報の基本ノード</summary>
        private const string strWfAuthorRuleXPath  = @"/Profile/TranscriptionInformation/Workflow/Routing";

        /// <summary>Workflow/Transctiption/基本ノード</summary>
        private const string strWfTransctiptionXPath = "/Profile/TranscriptionInformation/Workflow/Transctiption";

        /// <summary>ルートフォルダのXPath Routing型フォルダの数が、ルール数と一致しているかを検証するのに使用</summary>
        private const string XPATH_WF_ROUTING_RULE = @"/Profile/TranscriptionInformation/Workflow/Routing/AuthorRule/RuleList/Rule";


        /// <summary>
        /// アプリケーション変更対応
        /// 文書配置時のテンプレート
        /// </summary>
        private const string strWfTranscriptionDefaultTemplateXPath = "/Profile/TranscriptionInformation/Workflow/Transctiption/OpenWordProcessor/DefaultTemplatePath";

        /// <summary>
        /// アプリケーション変更対応
        /// 文書配置時に起動するアプリケーション名
        /// </summary>
        private const string strWfTranscriptionOpenWordProcessorXPath = "/Profile/TranscriptionInformation/Workflow/Transctiption/OpenWordProcessor";

        #endregion Authorタブ

        #region 管理タブ

        /// <summary>管理　DirectRecording設定情報の基本ノード</summary>
        private const string strWfDirectRecordingXPath = @"/Profile/AuthorInformation/Workflow/DirectRecording";

        /// <summary>ディクテーション　設定情報の基本ノード</summary>
        private const string strWfAuthorXPath = @"/Profile/AuthorInformation/Workflow/Author";

        /// <summary>Workflow/HandsFreeRecording/基本ノード</summary>
        private const string strWfHandsFreeRecordingXPath = @"/Profile/AuthorInformation/Workflow/HandsFreeRecording";

        /// <summary>フットペダル設定</summary>
        private const string WfFootPedalSettingXPath = @"/Profile/AuthorInformation/Workflow/HandsFreeRecording/FootPedalSetting";

        /// <summary>管理　フットペダル設定取得　追加　ノード</summary>
        private const string WfFootPedalXPath = @"/Profile/AuthorInformation/Workflow/HandsFreeRecording/FootPedalSetting/FootPedalList/FootPedal[@model=""{0}""]";

        /// <summary>通知　受信　通知結果返信　設定情報の基本ノード</summary>
        private const string strWfNotificationAuthorXPath = @"/Profile/AuthorInformation/Workflow/Notification";

        /// <summary>
        /// 音声認識プロファイルXPath
        /// </summary>
        private const string strWfVRDNSActiveProfileXPath = @"/Profile/AuthorInformation/Workflow/VoiceRecognition2/DNS/ActiveProfile";
        #endregion 管理タブ
        #region States
        /// <summary>StartupWizardの完了ノード</summary>
        private const string AppStartupWizardXPath = @"/Profile/{0}/ApplicationStatus/StartupWizard";
        #endregion States
        #region Rename

        /// <summary>ディクテーション設定ファイル置き換え名称編集</summary>
        private const string WfRenameXPath = @"/Profile/{0}/Workflow/{1}/Rename";

        /// <summary>ディクテーション設定ファイルの置き換え名称フォーマット編集</summary>
        private const string WfRenameFormatListXPath = @"/Profile/{0}/Workflow/{1}/Rename/FormatList";
        #endregion Rename

        #endregion Workflow

        /// <summary>ダウンロードサブカテゴリ</summary>
        private const string WfSubCategoryDownload = "Download";

        /// <summary>インポートサブカテゴリ</summary>
        private const string WfSubCategoryImport = "Import";

        /// <summary>受信サブカテゴリ</summary>
        private const string WfSubCategoryReceive = "Receive";

        /// <summary>FormatList2要素</summary>
        private const string WfFormatList2 = "FormatList2";

        /// <summary>Format要素</summary>
        private const string WfFormatTag = "Format";

        /// <summary>Format要素 enable属性</summary>
        private const string WfFormatAttributeEnable = "enable";

        /// <summary>Format要素 type属性</summary>
        private const string WfFormatAttributeType = "type";

        /// <summary>Format要素 order属性</summary>
        private const string WfFormatAttributeOrder = "order";

        /// <summary>フォーマットの総称であるタグの名前</summary>
        private const string WfGeneralDssClassicName = "DssClassic";

        #region UserSetting

        /// <summary>User ユーザー設定の基本ノード</summary>
        private const string strUsUserSettingXPath = @"/Profile/{0}/UserSetting";

        /// <summary>Userユーザー設定の基本ノード</summary>
        private const string strUsGeneralXPath = @"/Profile/{0}/UserSetting/General";

        /// <summary>Userユーザー設定のキーボード基本ノード</summary>
        private const string strUsKeyboardXPath = @"/Profile/{0}/UserSetting/Keyboard";

        /// <summary>Userユーザー設定のキーボードの実体（外字）</summary>
        private const string strUsKeyboardGeneralForR610orEarlierXPath = @"/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='3']";

        /// <summary>Userユーザー設定の再生バー設定</summary>
        private const string strUsPlaybackControlXPath = @"/Profile/{0}/UserSetting/PlaybackControl";

        /// <summary>トランスクリプショニスト設定の書き起しバー設定</summary>
        private const string strUsTranscribeBarXPath = @"/Profile/TranscriptionInformation/UserSetting/TranscribeBar";

        /// <summary>ディクテーション　設定情報レコーディング　ビハビア設定</summary>
        private const string strUsRecordingBarXPath = @"/Profile/AuthorInformation/UserSetting/RecordingBar";

        /// <summary>Userユーザー設定のキーボードの実体</summary>
        private const string strUsKeyboardForR610orEarlierXPath = @"/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='{1}']";

        /// <summary>Userユーザー設定のキーボードホットキー</summary>
        private const string strUsKeyboardHotKeyXPath = @"/Profile/{0}/UserSetting/Keyboard/HotKey";

        /// <summary>キーボード設定Enabled属性</summary>
        private const string strUsKeyboardHotKeyEnabled = "Enabled";

        /// <summary>User言語優先順位設定取得用(group) /Profile/UserSetting/General/LanguageSelection/@group</summary>
        private const string strUsGeneralLanguageSelectionGroupXPath = @"/Profile/{0}/UserSetting/General/LanguageSelection/@group";

        /// <summary>User言語優先順位設定取得用(User) /Profile/UserSetting/General/LanguageSelection/@fixed</summary>
        private const string strUsGeneralLanguageSelectionUserXPath = @"/Profile/{0}/UserSetting/General/LanguageSelection/@fixed";

        /// <summary>User言語優先順位情報取得　追加　ノード /Profile/UserSetting/General/LanguageSelection/Language</summary>
        private const string strUsGeneralLanguageSelectionLanguageXPath = @"/Profile/{0}/UserSetting/General/LanguageSelection/Language";
        #endregion UserSetting

        #region MailFtp

        /// <summary>
        /// 送信設定メール設定情報XPath
        /// </summary>
        private const string strMfEmailXPath = @"/Profile/{0}/MailFtp/Email";
        /// <summary>
        /// メールプロファイルXPath
        /// </summary>
        private const string strMfEmailProfileXPath = @"/Profile/{0}/MailFtp/Email/Email/ProfileList/Profile[@id=""{1}""]";
        /// <summary>
        /// メールプロファイルリストXPath
        /// </summary>
        private const string strMfEmailProfileListXPath = @"/Profile/{0}/MailFtp/Email/Email/ProfileList/Profile";
        /// <summary>メールタグ名＋リストXPath</summary>
        private const string strMfEmailProfileListTagXPath = @"Email/Email/ProfileList";
        /// <summary>
        /// メールつなぎ込みXPath
        /// </summary>
        private const string strMfEmailProfileAppendXPath = @"/Profile/{0}/MailFtp/Email/Email/ProfileList";
        /// <summary>
        /// メール送信でOAuthのフラッグXPath
        /// </summary>
        private const string strMfEmailProfileOAuthXPath = @"/Profile/{0}/MailFtp/Email/Email/ProfileList/Profile/Detail/OutgoingServer";

        /// <summary>FTP設定情報XPath</summary>
        private const string strMfFTPXPath = @"/Profile/{0}/MailFtp/FTP";

        /// <summary>FTPプロファイルXPath</summary>
        private const string strMfFTPProfileXPath = @"/Profile/{0}/MailFtp/FTP/FTP/ProfileList/Profile[@id=""{1}""]";

        /// <summary>FTPプロファイルリストXPath</summary>
        private const string strMfFTPProfileListXPath = @"/Profile/{0}/MailFtp/FTP/FTP/ProfileList/Profile";

        /// <summary>FTPタグ名＋リストXPath</summary>
        private const string strMfFTPProfileListTagXPath = @"FTP/FTP/ProfileList";

        /// <summary>FTPつなぎ込みXPath</summary>
        private const string strMfFTPProfileAppendXPath = @"/Profile/{0}/MailFtp/FTP/FTP/ProfileList";

        /// <summary>送受信設定XPath</summary>
        private const string strMfSendReceiveXPath = @"/Profile/{0}/MailFtp/SendReceive";

        /// <summary>プロキシボタン設定XPath</summary>
        private const string strMfProxyXPath = @"/Profile/{0}/MailFtp/Proxy";

        /// <summary>メールサーバアドレス取得用XPath</summary>
        private const string strMfPopSmtpAddressXPath = @"/Profile/{0}/MailFtp/PopSmtpAddress";
        #endregion MailFtp

        #region Device

        /// <summary>DeviceName取得用</summary>
        private const string strDvDeviceXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]";

        /// <summary>/Profile/Device/DeviceList/Device</summary>
        private const string strDvDeviceListXPath = @"/Profile/{0}/Device/DeviceList/Device";

        /// <summary>/Profile/Device/DeviceList/Deviceのリスト</summary>
        private const string strDvDeviceListListXPath = @"/Profile/{0}/Device/DeviceList";

        /// <summary>Deviceタグ</summary>
        private const string cstrDvRootXPath = @"/Profile/{0}/Device";

        /// <summary>Selecteddeviceの操作パス</summary>
        private const string cstrDeviceSelectedDevicePath = @"/Profile/{0}/Device/SelectedDevice";

        /// <summary>@DeviceのIDを使用して名前の取得</summary>
        private const string strDvDeviceRecXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]/ElementList/Element[@id=""{2}""]";

        /// <summary>特定機種の設定を取得するのに使うパス</summary>
        private const string strDvDeviceElementXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]/ElementList/Element[@type=""{2}""]";
        /// <summary>Elementタグのパス</summary>
		private const string cstrDvDeviceElementListXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]/ElementList";

        /// <summary>TransferLockタグ名</summary>
		private const string strTransferLock = "transferLock";

        /// <summary>TransferValue属性名</summary>
		private const string strTransferValue = "transferValue";

        /// <summary>機器間の設定共有XPath(,NEWMode設定/Profile/Device/DeviceList/Device/ElementList/Element/FunctionButton/FunctionButtonList/(FunctionButton)/NEWMode)</summary>
        private const string strDvNewModeFunctionButtonXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device/ElementList/Element/FunctionButton/FunctionButtonList/{0}/NEWMode";

        /// <summary>機器間の設定共有XPath(,STOPMode設定/Profile/Device/DeviceList/Device/ElementList/Element/FunctionButton/FunctionButtonList/(FunctionButton)/STOPMode)</summary>
        private const string strDvStopModeFunctionButtonXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device/ElementList/Element/FunctionButton/FunctionButtonList/{0}/STOPMode";

        /// <summary>Function Button F1設定</summary>
        private const string strFunctionButtonF1 = "F1";

        /// <summary>Function Button F2設定</summary>
        private const string strFunctionButtonF2 = "F2";

        /// <summary>Function Button F3設定</summary>
        private const string strFunctionButtonF3 = "F3";

        /// <summary>Function Button Wi-Fi設定</summary>
        private const string strFunctionButtonWifi = "50";

        /// <summary>Function Buttonが無効の場合の設定</summary>
        private const string strFunctionButtonDisable = "0";

        /// <summary>FunctionNEWMode設定</summary>
        private const string FunctionButtonNEWMode = "NEWMode";

        /// <summary>FunctionSTOPMode設定</summary>
        private const string FunctionButtonSTOPMode = "STOPMode";

        /// <summary>FunctionRECMode設定</summary>
        private const string FunctionButtonRECMode = "RECMode";

        /// <summary>FunctionPLAYMode設定</summary>
        private const string FunctionButtonPLAYMode = "PLAYMode";

        private const string DvFunctionButtonList2XPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2";

        /// <summary>
        /// Parent of both FunctionButtonList and FunctionButtonList2, so one lookup reaches the
        /// node that holds either list. ElementList/Element has no predicate here, so if a device
        /// has several Element children, SelectSingleNode returns the first in document order,
        /// while SelectNodes returns all of them.
        /// </summary>
        private const string DvFunctionButtonXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton";

        /// <summary>
        /// Takes three arguments: device name, button and mode. For example
        /// string.Format(DvFunctionButtonListValueXPath, DS9100, strFunctionButtonF1,
        /// FunctionButtonNEWMode) ends in .../FunctionButtonList/F1/NEWMode. Buttons and modes are
        /// steps in the path rather than attribute tests, so {1} and {2} must be valid XML names.
        /// The value is the text of the mode element itself, unlike the List2 form, which reads a
        /// Value child.
        /// </summary>
        private const string DvFunctionButtonListValueXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList/{1}/{2}";

        /// <summary>
        /// Same three arguments as DvFunctionButtonListValueXPath, but it addresses
        /// FunctionButtonList2 and adds a trailing /Value step, so the setting is read from a child
        /// element rather than from the mode node. Code that reads both lists has to use the
        /// matching constant for each, or the lookup returns null.
        /// </summary>
        private const string DvFunctionButtonList2ValueXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2/{1}/{2}/Value";

        /// <summary>
        /// Selects the transferValue attribute, the name held in strTransferValue, on a mode node
        /// of FunctionButtonList. Because the final step is an attribute, SelectSingleNode returns
        /// an XmlAttribute whose Value is the text, and it returns null when the attribute is
        /// missing even though the element exists.
        /// </summary>
        private const string DvFunctionButtonListTransferXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList/{1}/{2}/@transferValue";

        /// <summary>
        /// The FunctionButtonList2 counterpart of DvFunctionButtonListTransferXPath. Here the
        /// attribute sits on the mode node itself, not on the Value child that
        /// DvFunctionButtonList2ValueXPath ends at, so both expressions share the path up to {2}
        /// and then diverge.
        /// </summary>
        private const string DvFunctionButtonList2TransferXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FunctionButton/FunctionButtonList2/{1}/{2}/@transferValue";

        /// <summary>デバイスのフォルダリストXPath</summary>
        private const string DvFolderDesignFolderXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FolderDesign/FolderList/Folder";

        /// <summary>VRフォルダ</summary>
        private const string DvFolderDesignFolderVRXPath = @"/Profile/AuthorInformation/Device/DeviceList/Device[@name=""{0}""]/ElementList/Element/FolderDesign/FolderList/Folder/VoiceRecognition";

        /// <summary>Deviceタグ</summary>
        private const string DvFolderVR = "VoiceRecognition";

        /// <summary>
        /// DSS Pro for MobileにてDS-9100で音声認識データを認識依頼した利用者が認識前に削除するのを防ぐ
        /// </summary>
        private const string DeviceClickLockXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]/ElementList/Element[@type=""{2}""]/ClickLock";

        /// <summary>DataLossPreventionXPath(DS-9500では利用しない)</summary>
        private const string DataLossPreventionXPath = @"/Profile/{0}/Device/DeviceList/Device[@name=""{1}""]/ElementList/Element[@type=""{2}""]/DataLossPrevention";

        #region Deviceリスト
        /// <summary>Device名(DS-7000)</summary>
        private const string DS7000 = @"DS-7000";

        /// <summary>Device名(DS-3500)</summary>
        private const string DS3500 = @"DS-3500";

        /// <summary>Device名(DS-5000)</summary>
        private const string DS5000 = @"DS-5000/5000iD";

        /// <summary>Device名(DS-3400)</summary>
        private const string DS3400 = @"DS-3400";

        /// <summary>Device名(DS-2600)</summary>
        private const string DS2600 = @"DS-2600";

        /// <summary>Device名(DS-2700)</summary>
        private const string DS2700 = @"DS-2700";

        /// <summary>Device名(DS-9000)</summary>
        private const string DS9000 = @"DS-9000";

        /// <summary>Device名(DS-9100)</summary>
        private const string DS9100 = @"DS-9100";

        /// <summary>Device名(DS-9500)</summary>
        private const string DS9500 = @"DS-9500";

        /// <summary>Device名(DS-9600)</summary>
        private const string DS9600 = @"DS-9600";

        /// <summary>Device名(DR-2300)</summary>
        private const string DR2300 = @"DR-2300";

        /// <summary>Device名(DR-2200)</summary>
        private const string DR2200 = @"DR-2200";

        /// <summary>Device名(DR-1200)</summary>
        private const string DR1200 = @"DR-1200";

        /// <summary>Device名(DS-5500)</summary>
        private const string DS5500 = @"DS-5500";
        #endregion

        #endregion Device

        #region Update

        /// <summary>更新　設定情報の基本ノード</summary>
        private const string strUdDictationModuleXPath = @"/Profile/AuthorInformation/Update/DictationModule";

        /// <summary>デバイスファームウェア更新情報取得　追加　XPath(FirmwareUpdate/Profile/AuthorInformation/Update/DeviceFirmware)</summary>
        private const string strUdDeviceFirmwareXPath = @"/Profile/AuthorInformation/Update/DeviceFirmware";

        /// <summary>更新　設定情報の基本ノード</summary>
        private const string strUdTranscriptionModuleXPath = @"/Profile/TranscriptionInformation/Update/TranscriptionModule";
        #endregion Update

        #endregion 定数

        #region フィールド


        /// <summary>使用中のプロファイルの内容</summary>
        protected OdProfileData odProfileData;

        /// <summary>プロファイルのバックアップ</summary>
        protected OdProfileData odRepoLocalData;

        /// <summary>プロファイルのタグ内容</summary>
        protected OdDefaultData odDefaultData;

        /// <summary>Preferences.xmlの使用中の設定</summary>
        protected OdAppliData odAppliData;

        /// <summary>Preferences.xmlタグ内容</summary>
        protected OdDefaultAppliData odDefaultAppliData;


        #region 変数
        /// <summary>システム動作モード</summary>
        /// <remarks>1:DM 2:TM</remarks>
        // Doument Version Multi templete
        protected ModuleType emSysMode_;

        // Doument Version Multi templete
        protected uint uiModelType_;

        /// <summary>Folderweb</summary>
        protected Hashtable _hstAliasToFolder;

        /// <summary>チェック済みフラグ</summary>
        protected bool _blnMtCheck;

        /// <summary>Downloadenhancedのセーブデータ</summary>
        protected XmlDocument _downloadExSettingsXML;

        /// <summary>システム管理タイプ</summary>
        protected SystemManagementType _emSystemManagementType;
        #endregion 変数
        #endregion フィールド


        //↓↓ AUTOCOLLECTION
        #region プロファイルバージョン
        /// <summary>Profileバージョン 6.4.0.0</summary>
        protected const string ProfileVersion_6_4_0_0 = "6.4.0.0";

        /// <summary>Profileバージョン 6.4.0.1</summary>
        protected const string ProfileVersion_6_4_0_1 = "6.4.0.1";

        /// <summary>Profileバージョン 7.0.0.0</summary>
        protected const string ProfileVersion_7_0_0_0 = "7.0.0.0";

        /// <summary>Profileバージョン 7.0.0.1</summary>
        protected const string ProfileVersion_7_0_0_1 = "7.0.0.1";

        /// <summary>Profileバージョン 8.0.0.0</summary>
        protected const string ProfileVersion_8_0_0_0 = "8.0.0.0";

        /// <summary>Profileバージョン 8.0.3.0</summary>
        protected const string ProfileVersion_8_0_3_0 = "8.0.3.0";

        /// <summary>Profileバージョン 8.1.0.0</summary>
        protected const string ProfileVersion_8_1_0_0 = "8.1.0.0";
        #endregion プロファイルバージョン

        #region プリファレンスバージョン
        /// <summary>Preferenceバージョン 6.4.0.0</summary>
        protected const string PreferenceVersion_6_4_0_0 = "6.4.0.0";

        /// <summary>Preferenceバージョン 7.0.0.0</summary>
        protected const string PreferenceVersion_7_0_0_0 = "7.0.0.0";

        /// <summary>Preferenceバージョン 7.3.0.0</summary>
        protected const string PreferenceVersion_7_3_0_0 = "7.3.0.0";

        /// <summary>Preferenceバージョン 7.4.0.0</summary>
        protected const string PreferenceVersion_7_4_0_0 = "7.4.0.0";

        /// <summary>Preferenceバージョン 8.0.0.0</summary>
        protected const string PreferenceVersion_8_0_0_0 = "8.0.0.0";
        #endregion プロファイルバージョン
        //↑↑ AUTOCOLLECTION

        #region 定数
        /// <summary>
        /// XPATH共通指定
        /// </summary>
        private const string strBaseXPath = "/Profile/{0}";

        /// <summary>Profileバージョン取得</summary>
        private const string strProfileVersionXPath = @"/Profile/@version";

        /// <summary>Preferenceバージョン取得</summary>
        private const string strPreferenceVersionXPath = @"/root/profile/@version";

        /// <summary>Preferenceバージョン属性取得</summary>
        private const string strPreferenceRootXPath = @"/root";

        /// <summary>ディクテーション</summary>
        private const string strDm = "AuthorInformation";

        /// <summary>トランスクリプション</summary>
        private const string strTm = "TranscriptionInformation";

        #region パスワードXPathレアケ

        /// <summary>フォルダのパスワード</summary>
        private const string cstrFolderPasswordXPath = "Attribultes/Password";

        /// <summary>メールのパスワード</summary>
        private const string cstrEmailPasswordXPath = "Password";

        /// <summary>メールの詳細パスワード</summary>
        private const string cstrEmailDetailPasswordXPath = @"Detail/OutgoingServer/Pass";

        /// <summary>FTPパスワード</summary>
        private const string cstrFtpPasswordXPath = "Password";

        /// <summary>隠しファイルのデフォルトパスワード</summary>
        private const string cstrEncryptionDefaultPasswordXPath = "Encryption/DefaultPassword";
        #endregion パスワードXPathレアケ

        #region Kind
        /// <summary>認識済み</summary>
        private const string KindAdaptationData = "AdaptationData";
        /// <summary>認識転送済み</summary>
        private const string KindAdaptationForwarded = "AdaptForwarded";
        /// <summary>音声認識依頼済み</summary>
        private const string KindSpeechRecognitionQueue = "SpeechRecognitionQueue";
        /// <summary>音声認識結果取得済み</summary>
        private const string KindSpeechRecognitionFinished = "SpeechRecognitionFinished";
        /// <summary>認識依頼済み</summary>
        private const string KindAdaptationWaitingList = "AdaptationWaitingList";
        #endregion
        #region 書き起こし窓
        /// <summary>再生バーXPath</summary>
        private const string strUsrPlaybackControlBarXPath = "/root/module[@type={0}]/window_configuration/main_window/playback_control_bar";

        /// <summary>アプリケーションステータスタグ</summary>
        private const string strApplicationStatusXPath = @"/Profile/{0}/ApplicationStatus";

        /// <summary>メール受信者</summary>
        private const string XPATH_MAIL_RECEIVER = @"/MailReceiver";

        /// <summary>FTP受信者</summary>
        private const string XPATH_FTP_RECEIVER = @"/FTPReceiver";

        /// <summary>メール受信者 To</summary>
        private const string XPATH_MAIL_RECEIVER_TOLIST = @"MailReceiver/ToList";

        /// <summary>メール受信者 Cc</summary>
        private const string XPATH_MAIL_RECEIVER_CCLIST = @"MailReceiver/CcList";

        /// <summary>メール受信者 Bcc</summary>
        private const string XPATH_MAIL_RECEIVER_BCCLIST = @"MailReceiver/BccList";

        /// <summary>受信者リストの送信者</summary>
        private const string XPATH_RECEIVER_LIST_SENDER = @"ReceiverList/Sender";

        /// <summary>Ftp受信者 Ftp</summary>
        private const string XPATH_FTP_RECEIVER_FTPLIST = @"FTPReceiver/FTPList";

        /// <summary>送信者 名前</summary>
        private const string XPATH_SENDER_ATTR_NAME = @"Sender/@name";

        /// <summary>送信者 Email</summary>
        private const string XPATH_SENDER_ATTR_EMAIL_ADDR = @"Sender/@emailAddress";

        /// <summary>送信者 NotesID</summary>
        private const string XPATH_SENDER_ATTR_NOTES_ID = @"Sender/@notesId";

        /// <summary>送信者 NotesアドレスBook</summary>
        private const string XPATH_SENDER_ATTR_NOTES_ADDR_BOOK = @"Sender/@notesAddressBook";

        /// <summary>送信者 アドレス種別</summary>
        private const string XPATH_SENDER_ATTR_ADDR_TYPE = @"Sender/@addressType";

        /// <summary>送信者 プロフィール</summary>
        private const string XPATH_SENDER_ATTR_PROFILE = @"Sender/@profile";

        /// <summary>送信者 プロフィールタイプ</summary>
        private const string XPATH_SENDER_ATTR_PROFILE_TYPE = @"Sender/@profileType";

        /// <summary>メールリストの送信者 名前</summary>
        private const string XPATH_MAIL_ATTR_NAME = @"MailAddressInfo/@name";

        /// <summary>メールリストの送信者 Email</summary>
        private const string XPATH_MAIL_ATTR_EMAIL_ADDR = @"MailAddressInfo/@emailAddress";

        /// <summary>メールリストの送信者 Entry Id</summary>
        private const string XPATH_MAIL_ATTR_ENTRY_ID = @"MailAddressInfo/@entryId";

        /// <summary>メールリストの送信者 Notes ID</summary>
        private const string XPATH_MAIL_ATTR_NOTES_ID = @"MailAddressInfo/@notesId";

        /// <summary>メールリストの送信者 Notesアドレス Book</summary>
        private const string XPATH_MAIL_ATTR_NOTES_ADDR_BOOK = @"MailAddressInfo/@notesAddressBook";

        /// <summary>メールリストの送信者 プロフィール</summary>
        private const string XPATH_MAIL_ATTR_PROF = @"MailAddressInfo/@profile";

        /// <summary>送信者リストの送信者 名前</summary>
        private const string XPATH_FTP_ATTR_NAME = @"FTPInfo/@name";

        /// <summary>Ftpリストの送信者 address</summary>
        private const string XPATH_FTP_ATTR_ADDR = @"FTPInfo/@address";

        /// <summary>Ftpリストの送信者 プロフィール</summary>
        private const string XPATH_FTP_ATTR_PROF = @"FTPInfo/@profile";

        /// <summary>
        /// ネットワークフォルダ情報XPath
        /// </summary>
        private const string strWorkflowXPath = @"/Profile/{0}/Workflow";

        /// <summary>Preferences.xmlのキーボード世代登録(外字)</summary>
        private const string strUsKeyboardCategoryForR610orEarlier = @"/Profile/AuthorInformation/UserSetting/Keyboard/Keyboard/Category[@type='{0}']";

        /// <summary>Profileのキーボードのタイプ別アドレス(General=3は除く)</summary>
        private const string strUsKeyboardCategoryGenForR610orEarlier = @"/Profile/{0}/UserSetting/Keyboard/Keyboard/Category[@type='{1}']";

        /// <summary>Profi外字のノードの絶対パス</summary>
        private const string strUsKeyboardForR610orEarlier = @"/Profile/AuthorInformation/UserSetting/Keyboard/Keyboard";

        /// <summary>キーボード設定情報のタグ(Transcriptionistのセットアップ用)</summary>
        private const string strTpstUsKeyboardGeneralForR610orEarlier = @"/Profile/TranscriptionInformation/UserSetting/Keyboard/Keyboard/Category[@type='3']";

        /// <summary>VRAuthorOtherSetting属性 Group型</summary>
        private const string XPATH_VR_OTHERS_ATTR_GROUP_OLD = "Others/@group";

        /// <summary>VRAuthorOtherSetting属性 Fixed型</summary>
        private const string XPATH_VR_OTHERS_ATTR_FIXED_OLD = "Others/@fixed";

        /// <summary>VRAuthorOtherSetting属性 Group型</summary>
        private const string XPATH_VR_OTHERS_ATTR_GROUP_NEW = "Background/Others/@group";

        /// <summary>VRAuthorOtherSetting属性 Fixed型</summary>
        private const string XPATH_VR_OTHERS_ATTR_FIXED_NEW = "Background/Others/@fixed";

        /// <summary>送信メールXPath</summary>
        private const string strUsrSendViaEmailXPath = @"/root/module[@type={0}]/other_settings/send_via_email";

        /// <summary>送信メールプロファイルXPath</summary>
        private const string strUsrSendViaEmailProfieXPath = @"/root/module[@type={0}]/other_settings/send_via_email/profile";

        /// <summary>送信FTPXPath</summary>
        private const string strUsrSendViaFTPXPath = @"/root/module[@type={0}]/other_settings/send_via_ftp";

        /// <summary>送信FTPプロファイルXPath</summary>
        private const string strUsrSendViaFTPProfileXPath = @"/root/module[@type={0}]/other_settings/send_via_ftp/profile";

        /// <summary>ホットキーXPath</summary>
        private const string strUsrHotKeyXPath = @"/root/module[@type={0}]/other_settings/hot_key";

        /// <summary>ウィンドー属性XPath</summary>
        private const string strUsrWindowConfigurationXPath = @"/root/module[@type={0}]/window_configuration";

        /// <summary>書き起こし画面リストビュー情報XPath</summary>
        private const string strUsrDocumentListViewPropertyXPath = @"/root/module[@type={0}]/window_configuration/main_window/document_list_view_property";

        /// <summary>書き起こしリスト取得用XPath</summary>
        private const string strUsrListViewInformationXPath = @"/root/module[@type={0}]/window_configuration/main_window/list_view_information";

        /// <summary>送信toXPath</summary>
        private const string strUsrToXPath = "/to";

        /// <summary>ToメールアドレスXPath</summary>
        private const string strUsrToMailAddressXPath = "/tolist";

        /// <summary>送信ccXPath</summary>
        private const string strUsrCcXPath = "/cc";

        /// <summary>CcメールアドレスXPath</summary>
        private const string strUsrCcMailAddressXPath = "/cclist";

        /// <summary>送信bccXPath</summary>
        private const string strUsrBccXPath = "/bcc";

        /// <summary>BccメールアドレスXPath</summary>
        private const string strUsrBccMailAddressXPath = "/bcclist";

        /// <summary>ディクテーションボタンFTPプロファイルListXPath</summary>
        private const string strUsrFTPProfileListXPath = "/profilelist";


        /// <summary>ディクテーション窓XPath</summary>
        private const string strUsrDirectRecordingWindowXPath = "/directrecording_window";

        /// <summary>音声認識依頼編集ウィンドウのXPath</summary>
        private const string strUsrVREditorXPath = "/VREditor";

        /// <summary>音声認識依頼編集ウィンドウのXPath</summary>
        private const string strUsrTextCorrectionWindowXPath = "/TextCorrectionWindow";



        /// <summary>振分Xpath</summary>
        private const string strUsrclassificationXPath = "/classification";

        /// <summary>メールアドレス情報　タグ</summary>
        private const string strUsrMailAddressInfoXPath = "mailaddressinfo";

        /// <summary>名前　タグ</summary>
        private const string strUsrNameXPath = "name";

        /// <summary>Email　タグ</summary>
        private const string strUsrEMailAddressXPath = "emailaddress";

        /// <summary>Entry ID　タグ</summary>
        private const string strUsrEntryIdXPath = "entryid";

        /// <summary>Notes ID　タグ</summary>
        private const string strUsrNotesIdXPath = "notesid";

        /// <summary>Notes アドレス Book　タグ</summary>
        private const string strUsrNotesAddressBookXPath = "notesaddressbook";

        /// <summary>タイプ　タグ</summary>
        private const string strUsrTypeXPath = "type";

        /// <summary>プロファイル　タグ</summary>
        private const string strUsrProfileXPath = "profile";

        /// <summary>FTPinfo　タグ</summary>
        private const string strUsrFTPInfoXPath = "ftpinfo";

        /// <summary>address　タグ</summary>
        private const string strUsrAddressXPath = "address";

        /// <summary>ディクテーションHotKey Enabled属性</summary>
        private const string strUsrHotKeyEnabled = "enabled";

        /// <summary>通知窓設定</summary>
        private const string strUsrNotificationWindowXPath = "/notification_window";

        /// <summary>root/module/other_settingsタグ呼び出し用</summary>
        private const string parentNodeXPath = @"/root/module[@type={0}]/other_settings";

        /// <summary>CustomDS7000 起動XPath</summary>
        private const string strCustomDs7000ConnectedXPath = "/custom_ds7000_connected";

        /// <summary>ApplicationStartUp情報XPath</summary>
        private const string strStartUpOptionsXPath = "/start_up_options";

        /// <summary>ApplicationStartUp すでに起動しているかどうかXPath</summary>
        private const string strStartUpOptionsAlreadyStartedXPath = "/start_up_options/@already_started";

        /// <summary>ApplicationStartUp アップグレード後の起動かどうかXPath</summary>
        private const string strStartUpOptionsAfterUpgradXPath = "/start_up_options/@after_upgrad";

        /// <summary>書き起こし画面の取得XPath</summary>
        private const string strUsrWindowToolbarXPath = @"/root/module[@type={0}]/window_configuration/main_window/tool_bar";

        /// <summary>音声認識依頼の取得XPath</summary>
        private const string strUsrVoiceRecognitionToolbarXPath = @"/voice_rec";

        //↓↓ AUTOCOLLECTION
        /// <summary>書き起こし画面の取得XPath</summary>
        private const string strUsrDictationListViewXPath = @"/root/module[@type={0}]/window_configuration/main_window/dictation_list_view_property";

        //↑↑ AUTOCOLLECTION
        /// <summary>ダイアログを開く管理者設定モード</summary>
        private const string strUsrSearDialogOptionXPath = @"/search";

        /// <summary>ツールバーの音声認識開始</summary>
        /// <remarks>root/module[@type={0}]/window_configuration/main_window/tool_bar/standard/items/start_voice_recognition</remarks>
        private const string strStartVoiceRecognitionXPath = @"/root/module[@type={0}]/window_configuration/main_window/tool_bar/standard/items/start_voice_recognition";

        /// <summary>音声認識依頼編集ウィンドゥ書き起こし画面リストビューXPath</summary>
        private const string strVRToolbarItemsXPath = @"/root/module[@type={0}]/window_configuration/main_window/tool_bar/voice_rec/items";

        /// <summary>先頭へ移動</summary>
        private const string strVRToolbarMoveTopXPath = "/move_to_top";

        /// <summary>詳細設定ボタンXPath</summary>
        private const string strVRToolbarDetailsXPath = "/details";

        /// <summary>音声認識設定ボタンXPath</summary>
        private const string strVRToolbarSettingXPath = "/voice_settings";

        /// <summary>音声認識をするXPath</summary>
        private const string strVRToolbarDoRealTimeXPath = "/do_real_time";

        /// <summary>音声認識依頼キューに追加XPath</summary>
        private const string strVRToolbarAddToReqXPath = "/add_to_reco_q";

        /// <summary>選択してすべての項目をチェックXPath</summary>
        private const string strVRToolbarCheckAllXPath = "/check_all_items";

        /// <summary>選択してすべての項目のチェックを外すXPath</summary>
        private const string strVRToolbarUnCheckAllXPath = "/uncheck_all_items";

        /// <summary>画面リストビューの画面リストの音声認識学習依頼</summary>
        private const string VRToolbarAddToAdaptationXPath = "/add_to_adapt";
        
        /// <summary>音声認識依頼編集ウィンドウの画面リストの音声認識編集項目をテンプレートに登録</summary>
        private const string VRToolbarAddFieldsToTemplateXPath = "/add_fields_to_template";

        /// <summary>リストビュー下段分類タグ</summary>
        private const string ListViewClassificationXPath = "/classification" + @"[@kind=""{0}""]";
        //↑↑ AUTOCOLLECTION

        #region VR単語辞書変換

        /// <summary>音声認識依頼編集ウィンドゥツールバーXPath</summary>
        private const string strVREFileToolbarItemsXPath = @"/root/module[@type={0}]/window_configuration/VREditor/tool_bar/file/items";

        /// <summary>メニュー ファイル→クリップボードにコピー</summary>
        private const string strVREFileToolbarCopyToClipboardXPath = "/copy_to_clipboard";

        #endregion VR単語辞書変換

        #region テキスト校正ウィンドウ

        /// <summary>読み上げウィンドゥツールバーXPath</summary>
        private const string strTCWFileToolbarItemsXPath = @"/root/module[@type={0}]/window_configuration/TextCorrectionWindow/tool_bar/file/items";

        /// <summary>メニュー ファイル→クリップボードにコピー</summary>
        private const string strTCWFileToolbarCopyToClipboardXPath = "/copy_to_clipboard";

        #endregion テキスト校正ウィンドウ

        /// <summary>パッチバージョンのノード</summary>
        private const string strApplicationStatusPatchVersionXPath = @"/Profile/{0}/ApplicationStatus/PatchVersion";

        #region VR単語辞書変換と認識結果エディタ
        /// <summary>音声認識依頼編集ウィンドゥツールバーDragoncommand itemsXPath</summary>
        private const string strVREToolbarDragonCommandItemXPath = @"/root/module[@type=1]/window_configuration/VREditor/tool_bar/dragon_commands/items";

        /// <summary>Dragoncommand createNewcommandXPath</summary>
        private const string strVREToolbarCreateNewCommandXPath = @"/create_new_command";

        /// <summary>音声認識依頼編集ウィンドゥツールバーEdit itemsXPath</summary>
        private const string strVREToolbarEditItemXPath = @"/root/module[@type=1]/window_configuration/VREditor/tool_bar/edit/items";

        /// <summary>前の単語XPath</summary>
        private const string strVREToolbarSelectPreviousWordXPath = "/select_previous_word";

        /// <summary>次の単語XPath</summary>
        private const string strVREToolbarSelectNextWordXPath = "/select_next_word";

        /// <summary>カーソルを前に移動XPath</summary>
        private const string strVREToolbarMoveCursorBackwardXPath = "/move_cursor_backward";

        /// <summary>カーソルを次に移動XPath</summary>
        private const string strVREToolbarMoveCursorForwardXPath = "/move_cursor_forward";

        /// <summary>単語を大文字にXPath</summary>
        private const string strVREToolbarCapitalizeWordXPath = "/capitalize_word";

        /// <summary>名詞複合語登録XPath</summary>
        private const string strVREToolbarCompoundWordXPath = "/compound_word";

        /// <summary>音声認識依頼編集ウィンドゥツールバーDictation itemsXPath</summary>
        private const string strVREToolbarDictationItemXPath = @"/root/module[@type=1]/window_configuration/VREditor/tool_bar/dictation/items";

        /// <summary>音声認識依頼編集ウィンドゥツールバーDictation itemsモードXPath</summary>
        private const string strVREToolbarDictationItemModesXPath = "/modes";

        /// <summary>ツールバー</summary>
        private const string strVREToolbarXPath = @"/root/module[@type=1]/window_configuration/VREditor/tool_bar";

        /// <summary>テンプレートXPath</summary>
        private const string strVREToolbarTemplateXPath = @"/template";

        /// <summary>書き起こし開始ボタンXPath</summary>
        private const string strVREToolbarDeviceButtonsXPath = @"/device_buttons";

        /// <summary>フォーマットJpath</summary>
        private const string strVREToolbarFormattingXPath = @"/formatting";

        /// <summary>フォーマットJpath</summary>
        private const string strVREToolbarPositionXPath = @"/position";

        /// <summary>メインウィンドゥXPath</summary>
        private const string UsrMainWindowXPath = @"/root/module[@type={0}]/window_configuration/main_window";

        /// <summary>メインフォント</summary>
        private const string UsrMainWindowFontXPath = "/font";
        #endregion VR単語辞書変換と認識結果エディタ




        /// <summary>StartupWizardの完了ノード</summary>
        private const string strApplicationStatusStartupWizardXPath = @"/Profile/{0}/ApplicationStatus/StartupWizard";

        /// <summary>Preferences StartupWizard情報XPath</summary>
        private const string strUsrOtherSettingsStartUpOptionsXPath = @"/root/module[@type={0}]/other_settings/start_up_options";

        #region Queuing

        /// <summary>音声認識ワークフロー自動音声認識キューイングXPath</summary>
        private const string strWfVRBGQueuingXPath = @"/Profile/{0}/Workflow/VoiceRecognition2/Background/Queuing";
        /// <summary>フォルダ振分ルール 音声認識キューイング ノード名</summary>
        private const string strWfVRBGAddToQXPath = @"/AddToRecognitionQueue";

        /// <summary>フォルダ振分ルール 手動キューイング ノード名</summary>
        private const string strWfVRBGAddToQ2XPath = @"/AddToRecognitionQueue2";

        /// <summary>フォルダ振分ルール 音声認識キューイング開始 ノード名</summary>
        private const string strWfVRBGStartRecogQXPath = @"/StartRecognitionQueue";

        #endregion Queuing

        #region 送受信

        /// <summary>再生バー表示の情報</summary>
        private const string strPlaybackControlXPath = @"/root/module[@type={0}]/window_configuration/main_window/playback_control_bar";

        /// <summary>書き起こしの情報取得XPath</summary>
        private const string strTranscribeBarPath = @"/root/module[@type={0}]/window_configuration/transcribe_bar";

        /// <summary>フォームサイズ</summary>
        private const string strFormSizePath = "/size";

        /// <summary>右ボタン数</summary>
        private const string strNumberOfRightButtonPath = "/number_of_right_button";

        /// <summary>音量情報</summary>
        private const string strVolumePath = "/volume";

        /// <summary>再生速度</summary>
        private const string strSpeedPath = "/speed";

        /// <summary>ノイズキャンセラー</summary>
        private const string strNoiseCancelPath = "/noise_cancel";

        /// <summary>音調補正</summary>
        private const string strTonePath = "/tone";

        /// <summary>プロパティ</summary>
        private const string strPropertiesPath = "/properties";

        /// <summary>チャンネル選択</summary>
        private const string strSelectChannelPath = "/select_channel";

        /// <summary>インデックスマークの追加/削除</summary>
        private const string strAddDeleteIndexMarkPath = "/add_delete_index_mark";

        /// <summary>トランスクリプションと再生窓の切り替え</summary>
        private const string strSwitchBetweenTrancribeAndPlaybackPath = "/switch_between_trancribe_and_playback";

        /// <summary>録音機能を使用して録音するマイクを選択</summary>
        private const string strChangeMicrophoneDevicePath = "/change_microphone_device";

        /// <summary>Video Conference Recording</summary>
        private const string strVideoConferenceRecording = "/video_conference_recording";
        #endregion 送受信

        #region DataSet the list

        /// <summary>SendTypeタグの名前</summary>
        private const string STR_LTD_NAME_SENDTYPE = "SendType";

        /// <summary>SenderTypeデーターセット名</summary>
        private const string STR_LTD_NAME_SENDERTYPE = "SenderType";

        /// <summary>Emailデーターセット名</summary>
        private const string STR_LTD_NAME_EMAIL = "MailAddressInfo";

        /// <summary>ftpデーターセット名</summary>
        private const string STR_LTD_NAME_FTP = "FTPInfo";

        /// <summary>DestinationFolderデーターセット名</summary>
        private const string STR_LTD_NAME_DEST_FOLDER = "DestinationFolder";

        /// <summary>ProfileListデーターセット名</summary>
        private const string STR_LTD_NAME_PROF_LIST = "ProfileList";

        /// <summary>FTPListデーターセット名</summary>
        private const string STR_LTD_NAME_FTPLIST = "FTPList";

        /// <summary>ToListデーターセット名</summary>
        private const string STR_LTD_NAME_TOLIST = "ToList";

        /// <summary>CcListデーターセット名</summary>
        private const string STR_LTD_NAME_CCLIST = "CcList";

        /// <summary>BccListデーターセット名</summary>
        private const string STR_LTD_NAME_BCCLIST = "BccList";

        /// <summary>Subjectデーターセット名</summary>
        private const string STR_LTD_NAME_SUBJECT = "Subject";

        /// <summary>Bodyデーターセット名</summary>
        private const string STR_LTD_NAME_BODY = "Body";

        /// <summary>Toデーターセット名</summary>
        private const string STR_LTD_NAME_TO = "To";

        /// <summary>Ccデーターセット名</summary>
        private const string STR_LTD_NAME_CC = "Cc";

        /// <summary>Bccデーターセット名</summary>
        private const string STR_LTD_NAME_BCC = "Bcc";

        /// <summary>Profileデーターセット名</summary>
        private const string STR_LTD_NAME_PROF = "Profile";

        /// <summary>
        /// Bare name with no slash, unlike XPATH_RECEIVER_LIST_SENDER, which begins with the same
        /// word and continues to Sender. As the region header states, these names double as data
        /// set names, so the text must match the corresponding XML element names exactly.
        /// </summary>
        private const string STR_LTD_NAME_RECV_LIST = "ReceiverList";

        /// <summary>
        /// Same word as XPATH_MAIL_RECEIVER but without the leading slash, and also the first step
        /// of XPATH_MAIL_RECEIVER_TOLIST, CCLIST and BCCLIST. Changing the spelling here alone
        /// would leave those paths still pointing at the old element name.
        /// </summary>
        private const string STR_LTD_NAME_MAIL_RECV = "MailReceiver";

        /// <summary>
        /// The FTP counterpart of STR_LTD_NAME_MAIL_RECV. It matches XPATH_FTP_RECEIVER without the
        /// slash and the first step of XPATH_FTP_RECEIVER_FTPLIST, so all three have to change
        /// together.
        /// </summary>
        private const string STR_LTD_NAME_FTP_RECV = "FTPReceiver";

        /// <summary>名前タグ</summary>
        private const string STR_LTD_NAME_INFO_NAME = "name";

        /// <summary>Email AddressタグNAME</summary>
        private const string STR_LTD_NAME_INFO_EMAIL_ADDR = "emailAddress";

        /// <summary>NotesIDタグNAME</summary>
        private const string STR_LTD_NAME_INFO_ENTRY_ID = "entryId";

        /// <summary>NotesIDタグNAME</summary>
        private const string STR_LTD_NAME_INFO_NOTES_ID = "notesId";

        /// <summary>Notes Address BookタグNAME</summary>
        private const string STR_LTD_NAME_INFO_NOTES_ADDR_BOOK = "notesAddressBook";

        /// <summary>Addressタイプタグ名</summary>
        private const string STR_LTD_NAME_INFO_TYPE = "type";

        /// <summary>Address　タグ名</summary>
        private const string STR_LTD_NAME_INFO_ADDR = "address";

        /// <summary>Profile　タグ名</summary>
        private const string STR_LTD_NAME_INFO_PROF = "profile";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_NAME = "@name";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_EMAIL_ADDR = "@emailAddress";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_NOTESID = "@notesId";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_NOTES_ADDR_BOOK = "@notesAddressBook";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_ADDR_TYPE = "@addressType";

        /// <summary>送信者 属性名</summary>
        private const string STR_ATTR_PROF = "@profile";

        /// <summary>送信者種別 メール</summary>
        private const uint SNDR_TYPE_MAIL = 1;

        /// <summary>送信者種別 FTP</summary>
        private const uint SNDR_TYPE_FTP = 2;

        /// <summary>送信種別 メール</summary>
        private const uint SEND_TYPE_MAIL = 1;

        /// <summary>送信種別 FTP</summary>
        private const uint SEND_TYPE_FTP = 2;

        /// <summary>送信者アドレス種別 To</summary>
        private const uint SNDR_ATTR_ADDR_TYPE_TO = 1;

        /// <summary>送信者アドレス種別 Cc</summary>
        private const uint SNDR_ATTR_ADDR_TYPE_CC = 2;

        /// <summary>送信者アドレス種別 Bcc</summary>
        private const uint SNDR_ATTR_ADDR_TYPE_BCC = 3;

        /// <summary>メールプロファイルの最大数</summary>
        private const uint cuiEmailProfileMax = 100;

        /// <summary>FTPプロファイルの最大数</summary>
        private const uint cuiFTPProfileMax = 100;


        /// <summary>Activeクラス名</summary>
        private const string cstrClassNameIOptionManager = "IOptionManager";

        #endregion DataSet the list
        #endregion 書き起こし窓
        #endregion 定数

        #region 隠しフォルダ
        /// <summary>属性のファイル名</summary>
        protected const string cstrFolderAttriFile = "FolderAttr.xml";

        /// <summary>属性上段タグ</summary>
        protected const string cstrFolderAttribureTop = @"<?xml version=""1.0""?><!--DssPlayer FolderAttributeXML--><root><attribute>";

        /// <summary>属性下段</summary>
        protected const string cstrFolderAttribureBottom = "</attribute></root>";

        /// <summary>属性　暗号化タグ</summary>
        protected const string cstrTagEncryption = "<cryptical/>";

        /// <summary>属性　所有者カギタグ</summary>
        protected const string cstrTagOwnership = "<confidential/>";

        /// <summary>属性属性XPath　暗号化設定</summary>
        protected const string cstrEncryptionXPath = "/root/attribute/cryptical";

        /// <summary>属性属性XPath　所有者設定</summary>
        protected const string cstrOwnershipXPath = "/root/attribute/confidential";
        #endregion 隠しフォルダ


        #region ネットワークフォルダ設定(win32API宣言)

        /// <summary>メモリ解放API</summary>
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        static internal extern int NetApiBufferFree(IntPtr Buffer);

        /// <summary>ネットワークドライブ番号取得</summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U4)]
        static internal extern UInt32 WNetGetConnection(
                            [In, MarshalAs(UnmanagedType.LPWStr)] String lpLocalName,
                            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpRemoteName,
                            [In, Out, MarshalAs(UnmanagedType.U4)] ref UInt32 lpnLength);

        /// <summary>ネットワークドライブ接続</summary>
        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        static internal extern int WNetUseConnection(IntPtr hwndOwner,
            [MarshalAs(UnmanagedType.Struct)] ref NETRESOURCE lpNetResource, string lpUserID,string lpPassword, uint dwFlags, 
            StringBuilder lpAccessName, ref int lpBufferSize, out uint lpResult);


        /// <summary>コンピュータ情報取得</summary>
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        static internal extern int NetShareGetInfo(
                            [MarshalAs(UnmanagedType.LPWStr)] String servername,
                            [MarshalAs(UnmanagedType.LPWStr)] String netname,
                            int level, ref IntPtr bufptr);


        #endregion ネットワークフォルダ設定(win32API宣言)


        /// <summary>パスの最大長</summary>
        private const int MAX_PATH = 260;

        //↓↓ AUTOCOLLECTION
        /// <summary>
        /// 特殊フォルダパス取得
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(
                                            IntPtr hwndOwner,
                                            [Out]StringBuilder lpszPath,
                                            int nFolder,
                                            bool fCreate);
        //↑↑ AUTOCOLLECTION

        #region キャッシュ
        /// <summary>
        /// プロファイルＸＭＬ
        /// </summary>
        public virtual XmlDocument odProfile
        {
            // Virtual, so a derived class can change where the profile document comes from. Every
            // read goes through odProfileData and does not cache the result in this property.
            get
            {
                // Null is returned only when no value has ever been assigned, which is the case
                // before the first set. Once the setter has run, odProfileData is never null
                // again, so the getter then returns whatever the wrapper's XML member yields, even
                // if null was assigned.
                return (odProfileData == null) ? null : odProfileData.XML;
            }
            // Assignment replaces only the working profile. odRepoLocalData, odDefaultData and the
            // Preferences fields are not touched, so they can hold a different document from the
            // one set here.
            set
            {
                // A new wrapper is built on every assignment, so state kept in the previous
                // OdProfileData instance is discarded. Reassigning the same XmlDocument still
                // produces a fresh wrapper. A null value is passed straight to the constructor
                // without any check here.
                odProfileData = new OdProfileData(value);
            }
        }

        /// <summary>
        /// オプションマネージャーの初期化
        /// </summary>
        /// <param name="uiModelType">モデルタイプ</param>
        /// <param name="emSystem">システム種別</param>
        public virtual void Initialize(uint uiModelType, ModuleType emSystem)
        {
            // Stored without validation. Until Initialize runs, the field keeps the uint default
            // of 0. It is protected, so derived classes read the same value.
            uiModelType_ = uiModelType;
            // Initialize is the only member here that sets this field. Before it is called, the
            // field holds default(ModuleType), which is numeric zero and neither of the values 1
            // and 2 listed in the field's remarks. Calling Initialize again simply overwrites both
            // fields.
            emSysMode_ = emSystem;
        }

        /// <summary>
        /// フォルダオプションの削除(サブフォルダ向け)
        /// </summary>
        /// <param name="clsObj">フォルダオプションクラス</param>
        /// <returns>処理結果</returns>
        public virtual Return RemoveCfgFdFolderForSubfolder(CfgFdFolder clsObj)
        {
            // Passes clsObj through unchanged and returns RemoveCfgFdFolder's result as is, so as
            // written it behaves exactly like calling RemoveCfgFdFolder directly, including on
            // null input. Because the method is virtual and separate from RemoveCfgFdFolder, an
            // override can change how subfolders are removed without affecting callers of
            // RemoveCfgFdFolder.
            return RemoveCfgFdFolder(clsObj);
        }
        #endregion キャッシュ

    }
}
