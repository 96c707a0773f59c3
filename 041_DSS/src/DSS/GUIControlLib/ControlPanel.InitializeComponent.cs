using DSS.OpeCommonGUI;

namespace DSS.GUIControlLib
{
    partial class ControlPanel
    {
        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanel));
            this._imglstPBInstCommentDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstStatusNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstToolNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityOverActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeDisable = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeDown = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeNormal = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeOver = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayDisable = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayDown = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayNormal = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayOver = new System.Windows.Forms.ImageList(this.components);
            this._imglstMicDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInsertOverDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPriorityDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInstCommentDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstInfoDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstPBInstCommentDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeDownActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._imglstRecodeOverActive = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayDisableActive = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayDownActive = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayNormalActive = new System.Windows.Forms.ImageList(this.components);
            this._lmglstPlayOverActive = new System.Windows.Forms.ImageList(this.components);
            this.diffTimer = new System.Windows.Forms.Timer(this.components);
            this.tblLayoutPanelDubleBuff = new DSS.GUIControlLib.TableLayoutPanelDubleBuffer();
            this.PBInstCommentButton = new DSS.GUIControlLib.ImageButton();
            this.separator4 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.pendingButton = new System.Windows.Forms.Button();
            this.finifshedButton = new System.Windows.Forms.Button();
            this.statusButton = new DSS.GUIControlLib.ImageButton();
            this.toolButton = new DSS.GUIControlLib.ImageButton();
            this.separator1 = new System.Windows.Forms.PictureBox();
            this.priorityButton = new DSS.GUIControlLib.ImageButton();
            this.recordButton = new DSS.GUIControlLib.ImageButton();
            this.recodeVerbalButton = new DSS.GUIControlLib.ImageButton();
            this.volume = new DSS.GUIControlLib.Volume();
            this.infoButton = new DSS.GUIControlLib.ImageButton();
            this.noise = new DSS.GUIControlLib.Noise();
            this.insertOverButton = new DSS.GUIControlLib.ImageButton();
            this.userCustomizeButton = new DSS.GUIControlLib.ImageButton();
            this.transciribeBarButton = new DSS.GUIControlLib.ImageButton();
            this.separator3 = new System.Windows.Forms.PictureBox();
            this.speed = new DSS.GUIControlLib.Speed();
            this.micButton = new DSS.GUIControlLib.ImageButton();
            this.volumeMeter = new DSS.GUIControlLib.VolumeMeter();
            this.tone = new DSS.GUIControlLib.Tone();
            this.indipanel = new DSS.GUIControlLib.PanelDoubleBuffer();
            this.timeScale = new DSS.GUIControlLib.TimeScale();
            this.timeDomainSlider = new DSS.GUIControlLib.TimeDomainSlider();
            this.indicator = new DSS.GUIControlLib.Indicator();
            this.timeDomain = new DSS.GUIControlLib.TimeDomain();
            this.positionLength = new DSS.OpeCommonGUI.PositionLength();
            this.settingButton = new DSS.GUIControlLib.ImageButton();
            this.endButton = new DSS.GUIControlLib.ImageButton();
            this.nextIndexMarkButton = new DSS.GUIControlLib.ImageButton();
            this.fastForwardButton = new DSS.GUIControlLib.ImageButton();
            this.playButton = new DSS.GUIControlLib.ImageButton();
            this.rewindButton = new DSS.GUIControlLib.ImageButton();
            this.previousIndexMarkButton = new DSS.GUIControlLib.ImageButton();
            this.startButton = new DSS.GUIControlLib.ImageButton();
            this.separator2 = new System.Windows.Forms.PictureBox();
            this.stopButton = new DSS.GUIControlLib.ImageButton();
            this.instCommentButton = new DSS.GUIControlLib.ImageButton();
            this.tblLayoutPanelDubleBuff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separator4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator3)).BeginInit();
            this.indipanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separator2)).BeginInit();
            this.SuspendLayout();
            // 
            // _imglstPBInstCommentDisable
            // 
            this._imglstPBInstCommentDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentDisable.ImageStream")));
            this._imglstPBInstCommentDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentDisable.Images.SetKeyName(0, "PB_Inst_comment_Disable.png");
            this._imglstPBInstCommentDisable.Images.SetKeyName(1, "PB_Inst_comment_Disable.png");
            // 
            // _imglstPBInstCommentDownActive
            // 
            this._imglstPBInstCommentDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentDownActive.ImageStream")));
            this._imglstPBInstCommentDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentDownActive.Images.SetKeyName(0, "PB_Inst_comment_Off_Down_Active.png");
            this._imglstPBInstCommentDownActive.Images.SetKeyName(1, "PB_Inst_comment_On_Down_Active.png");
            // 
            // _imglstPBInstCommentDown
            // 
            this._imglstPBInstCommentDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentDown.ImageStream")));
            this._imglstPBInstCommentDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentDown.Images.SetKeyName(0, "PB_Inst_comment_Off_Down.png");
            this._imglstPBInstCommentDown.Images.SetKeyName(1, "PB_Inst_comment_On_Down.png");
            // 
            // _imglstPBInstCommentOverActive
            // 
            this._imglstPBInstCommentOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentOverActive.ImageStream")));
            this._imglstPBInstCommentOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentOverActive.Images.SetKeyName(0, "PB_Inst_comment_Off_Ov_Active.png");
            this._imglstPBInstCommentOverActive.Images.SetKeyName(1, "PB_Inst_comment_On_Ov_Active.png");
            // 
            // _imglstPBInstCommentOver
            // 
            this._imglstPBInstCommentOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentOver.ImageStream")));
            this._imglstPBInstCommentOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentOver.Images.SetKeyName(0, "PB_Inst_comment_Off_Ov.png");
            this._imglstPBInstCommentOver.Images.SetKeyName(1, "PB_Inst_comment_On_Ov.png");
            // 
            // _imglstPBInstCommentNormalActive
            // 
            this._imglstPBInstCommentNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentNormalActive.ImageStream")));
            this._imglstPBInstCommentNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentNormalActive.Images.SetKeyName(0, "PB_Inst_comment_Off_Normal_Active.png");
            this._imglstPBInstCommentNormalActive.Images.SetKeyName(1, "PB_Inst_comment_On_Normal_Active.png");
            // 
            // _imglstPBInstCommentNormal
            // 
            this._imglstPBInstCommentNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentNormal.ImageStream")));
            this._imglstPBInstCommentNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentNormal.Images.SetKeyName(0, "PB_Inst_comment_Off_Normal.png");
            this._imglstPBInstCommentNormal.Images.SetKeyName(1, "PB_Inst_comment_On_Normal.png");
            // 
            // _imglstStatusDownActive
            // 
            this._imglstStatusDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusDownActive.ImageStream")));
            this._imglstStatusDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusDownActive.Images.SetKeyName(0, "Status_On_Dwn_Active.png");
            this._imglstStatusDownActive.Images.SetKeyName(1, "Status_Off_Dwn_Active.png");
            // 
            // _imglstStatusDown
            // 
            this._imglstStatusDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusDown.ImageStream")));
            this._imglstStatusDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusDown.Images.SetKeyName(0, "Status_On_Dwn.png");
            this._imglstStatusDown.Images.SetKeyName(1, "Status_Off_Dwn.png");
            // 
            // _imglstStatusOverActive
            // 
            this._imglstStatusOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusOverActive.ImageStream")));
            this._imglstStatusOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusOverActive.Images.SetKeyName(0, "Status_On_Hi_Active.png");
            this._imglstStatusOverActive.Images.SetKeyName(1, "Status_Off_Hi_Active.png");
            // 
            // _imglstStatusOver
            // 
            this._imglstStatusOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusOver.ImageStream")));
            this._imglstStatusOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusOver.Images.SetKeyName(0, "Status_On_Hi.png");
            this._imglstStatusOver.Images.SetKeyName(1, "Status_Off_Hi.png");
            // 
            // _imglstStatusNormalActive
            // 
            this._imglstStatusNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusNormalActive.ImageStream")));
            this._imglstStatusNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusNormalActive.Images.SetKeyName(0, "Status_On_Normal_Active.png");
            this._imglstStatusNormalActive.Images.SetKeyName(1, "Status_Off_Normal_Active.png");
            // 
            // _imglstStatusNormal
            // 
            this._imglstStatusNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstStatusNormal.ImageStream")));
            this._imglstStatusNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstStatusNormal.Images.SetKeyName(0, "Status_On_Normal.png");
            this._imglstStatusNormal.Images.SetKeyName(1, "Status_Off_Normal.png");
            // 
            // _imglstToolDownActive
            // 
            this._imglstToolDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolDownActive.ImageStream")));
            this._imglstToolDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolDownActive.Images.SetKeyName(0, "Tool_On_Dwn_Active.png");
            this._imglstToolDownActive.Images.SetKeyName(1, "Tool_Dwn_Hi_Active.png");
            // 
            // _imglstToolDown
            // 
            this._imglstToolDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolDown.ImageStream")));
            this._imglstToolDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolDown.Images.SetKeyName(0, "Tool_On_Dwn.png");
            this._imglstToolDown.Images.SetKeyName(1, "Tool_Off_Dwn.png");
            // 
            // _imglstToolOverActive
            // 
            this._imglstToolOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolOverActive.ImageStream")));
            this._imglstToolOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolOverActive.Images.SetKeyName(0, "Tool_On_Hi_Active.png");
            this._imglstToolOverActive.Images.SetKeyName(1, "Tool_Off_Hi_Active.png");
            // 
            // _imglstToolOver
            // 
            this._imglstToolOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolOver.ImageStream")));
            this._imglstToolOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolOver.Images.SetKeyName(0, "Tool_On_Hi.png");
            this._imglstToolOver.Images.SetKeyName(1, "Tool_Off_Hi.png");
            // 
            // _imglstToolNormalActive
            // 
            this._imglstToolNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolNormalActive.ImageStream")));
            this._imglstToolNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolNormalActive.Images.SetKeyName(0, "Tool_On_Normal_Active.png");
            this._imglstToolNormalActive.Images.SetKeyName(1, "Tool_Off_Normal_Active.png");
            // 
            // _imglstToolNormal
            // 
            this._imglstToolNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstToolNormal.ImageStream")));
            this._imglstToolNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstToolNormal.Images.SetKeyName(0, "Tool_On_Normal.png");
            this._imglstToolNormal.Images.SetKeyName(1, "Tool_Off_Normal.png");
            // 
            // _imglstMicDisable
            // 
            this._imglstMicDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicDisable.ImageStream")));
            this._imglstMicDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicDisable.Images.SetKeyName(0, "Mic_C_Off.png");
            this._imglstMicDisable.Images.SetKeyName(1, "Mic_2_Off.png");
            this._imglstMicDisable.Images.SetKeyName(2, "Mic_D_Off.png");
            // 
            // _imglstMicDownActive
            // 
            this._imglstMicDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicDownActive.ImageStream")));
            this._imglstMicDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicDownActive.Images.SetKeyName(0, "Mic_C_Normal_Dwn_Active.png");
            this._imglstMicDownActive.Images.SetKeyName(1, "Mic_2_Normal_Dwn_Active.png");
            this._imglstMicDownActive.Images.SetKeyName(2, "Mic_D_Normal_Dwn_Active.png");
            // 
            // _imglstMicDown
            // 
            this._imglstMicDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicDown.ImageStream")));
            this._imglstMicDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicDown.Images.SetKeyName(0, "Mic_C_Normal_Dwn.png");
            this._imglstMicDown.Images.SetKeyName(1, "Mic_2_Normal_Dwn.png");
            this._imglstMicDown.Images.SetKeyName(2, "Mic_D_Normal_Dwn.png");
            // 
            // _imglstMicOverActive
            // 
            this._imglstMicOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicOverActive.ImageStream")));
            this._imglstMicOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicOverActive.Images.SetKeyName(0, "Mic_C_Normal_Hi_Active.png");
            this._imglstMicOverActive.Images.SetKeyName(1, "Mic_2_Normal_Hi_Active.png");
            this._imglstMicOverActive.Images.SetKeyName(2, "Mic_D_Normal_Hi_Active.png");
            // 
            // _imglstMicOver
            // 
            this._imglstMicOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicOver.ImageStream")));
            this._imglstMicOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicOver.Images.SetKeyName(0, "Mic_C_Normal_Hi.png");
            this._imglstMicOver.Images.SetKeyName(1, "Mic_2_Normal_Hi.png");
            this._imglstMicOver.Images.SetKeyName(2, "Mic_D_Normal_Hi.png");
            // 
            // _imglstMicNormalActive
            // 
            this._imglstMicNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicNormalActive.ImageStream")));
            this._imglstMicNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicNormalActive.Images.SetKeyName(0, "Mic_C_Normal_Active.png");
            this._imglstMicNormalActive.Images.SetKeyName(1, "Mic_2_Normal_Active.png");
            this._imglstMicNormalActive.Images.SetKeyName(2, "Mic_D_Normal_Active.png");
            // 
            // _imglstMicNormal
            // 
            this._imglstMicNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicNormal.ImageStream")));
            this._imglstMicNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicNormal.Images.SetKeyName(0, "Mic_C_Normal.png");
            this._imglstMicNormal.Images.SetKeyName(1, "Mic_2_Normal.png");
            this._imglstMicNormal.Images.SetKeyName(2, "Mic_D_Normal.png");
            // 
            // _imglstInsertOverDisable
            // 
            this._imglstInsertOverDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverDisable.ImageStream")));
            this._imglstInsertOverDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverDisable.Images.SetKeyName(0, "IO_Insert_Off.png");
            this._imglstInsertOverDisable.Images.SetKeyName(1, "IO_Ov_Write_Off.png");
            // 
            // _imglstInsertOverDownActive
            // 
            this._imglstInsertOverDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverDownActive.ImageStream")));
            this._imglstInsertOverDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverDownActive.Images.SetKeyName(0, "IO_Insert_Dwn_Active.png");
            this._imglstInsertOverDownActive.Images.SetKeyName(1, "IO_Ov_Write_Dwn_Active.png");
            // 
            // _imglstInsertOverDown
            // 
            this._imglstInsertOverDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverDown.ImageStream")));
            this._imglstInsertOverDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverDown.Images.SetKeyName(0, "IO_Insert_Dwn.png");
            this._imglstInsertOverDown.Images.SetKeyName(1, "IO_Ov_Write_Dwn.png");
            // 
            // _imglstInsertOverOverActive
            // 
            this._imglstInsertOverOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverOverActive.ImageStream")));
            this._imglstInsertOverOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverOverActive.Images.SetKeyName(0, "IO_Insert_Hi_Active.png");
            this._imglstInsertOverOverActive.Images.SetKeyName(1, "IO_Ov_Write_Hi_Active.png");
            // 
            // _imglstInsertOverOver
            // 
            this._imglstInsertOverOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverOver.ImageStream")));
            this._imglstInsertOverOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverOver.Images.SetKeyName(0, "IO_Insert_Hi.png");
            this._imglstInsertOverOver.Images.SetKeyName(1, "IO_Ov_Write_Hi.png");
            // 
            // _imglstInsertOverNormalActive
            // 
            this._imglstInsertOverNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverNormalActive.ImageStream")));
            this._imglstInsertOverNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverNormalActive.Images.SetKeyName(0, "IO_Insert_Nomal_Active.png");
            this._imglstInsertOverNormalActive.Images.SetKeyName(1, "IO_Ov_Write_Normal_Active.png");
            // 
            // _imglstInsertOverNormal
            // 
            this._imglstInsertOverNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverNormal.ImageStream")));
            this._imglstInsertOverNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverNormal.Images.SetKeyName(0, "IO_Insert_Nomal.png");
            this._imglstInsertOverNormal.Images.SetKeyName(1, "IO_Ov_Write_Normal.png");
            // 
            // _imglstInfoDisable
            // 
            this._imglstInfoDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoDisable.ImageStream")));
            this._imglstInfoDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoDisable.Images.SetKeyName(0, "Info_Off.png");
            this._imglstInfoDisable.Images.SetKeyName(1, "Info_Off.png");
            // 
            // _imglstInfoDownActive
            // 
            this._imglstInfoDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoDownActive.ImageStream")));
            this._imglstInfoDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoDownActive.Images.SetKeyName(0, "Info_Normal_Dwn_Active.png");
            this._imglstInfoDownActive.Images.SetKeyName(1, "Info_On_Dwn_Active.png");
            // 
            // _imglstInfoDown
            // 
            this._imglstInfoDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoDown.ImageStream")));
            this._imglstInfoDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoDown.Images.SetKeyName(0, "Info_Normal_Dwn.png");
            this._imglstInfoDown.Images.SetKeyName(1, "Info_On_Dwn.png");
            // 
            // _imglstInfoOverActive
            // 
            this._imglstInfoOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoOverActive.ImageStream")));
            this._imglstInfoOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoOverActive.Images.SetKeyName(0, "Info_Normal_Hi_Active.png");
            this._imglstInfoOverActive.Images.SetKeyName(1, "Info_On_Hi_Active.png");
            // 
            // _imglstInfoOver
            // 
            this._imglstInfoOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoOver.ImageStream")));
            this._imglstInfoOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoOver.Images.SetKeyName(0, "Info_Normal_Hi.png");
            this._imglstInfoOver.Images.SetKeyName(1, "Info_On_Hi.png");
            // 
            // _imglstInfoNormalActive
            // 
            this._imglstInfoNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoNormalActive.ImageStream")));
            this._imglstInfoNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoNormalActive.Images.SetKeyName(0, "Info_Normal_Active.png");
            this._imglstInfoNormalActive.Images.SetKeyName(1, "Info_On_Active.png");
            // 
            // _imglstInfoNormal
            // 
            this._imglstInfoNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoNormal.ImageStream")));
            this._imglstInfoNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoNormal.Images.SetKeyName(0, "Info_Normal.png");
            this._imglstInfoNormal.Images.SetKeyName(1, "Info_On.png");
            // 
            // _imglstInstCommentDisable
            // 
            this._imglstInstCommentDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentDisable.ImageStream")));
            this._imglstInstCommentDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentDisable.Images.SetKeyName(0, "Inst_comment_Disable.png");
            this._imglstInstCommentDisable.Images.SetKeyName(1, "Inst_comment_Disable.png");
            // 
            // _imglstInstCommentDownActive
            // 
            this._imglstInstCommentDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentDownActive.ImageStream")));
            this._imglstInstCommentDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentDownActive.Images.SetKeyName(0, "Inst_comment_Off_Down_Active_org.png");
            this._imglstInstCommentDownActive.Images.SetKeyName(1, "Inst_comment_On_Down_Active.png");
            // 
            // _imglstInstCommentDown
            // 
            this._imglstInstCommentDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentDown.ImageStream")));
            this._imglstInstCommentDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentDown.Images.SetKeyName(0, "Inst_comment_Off_Down.png");
            this._imglstInstCommentDown.Images.SetKeyName(1, "Inst_comment_On_Down.png");
            // 
            // _imglstInstCommentOverActive
            // 
            this._imglstInstCommentOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentOverActive.ImageStream")));
            this._imglstInstCommentOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentOverActive.Images.SetKeyName(0, "Inst_comment_Off_Ov_Active.png");
            this._imglstInstCommentOverActive.Images.SetKeyName(1, "Inst_comment_On_Ov_Active.png");
            // 
            // _imglstInstCommentOver
            // 
            this._imglstInstCommentOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentOver.ImageStream")));
            this._imglstInstCommentOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentOver.Images.SetKeyName(0, "Inst_comment_Off_Ov.png");
            this._imglstInstCommentOver.Images.SetKeyName(1, "Inst_comment_On_Ov.png");
            // 
            // _imglstInstCommentNormalActive
            // 
            this._imglstInstCommentNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentNormalActive.ImageStream")));
            this._imglstInstCommentNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentNormalActive.Images.SetKeyName(0, "Inst_comment_Off_Normal_Active.png");
            this._imglstInstCommentNormalActive.Images.SetKeyName(1, "Inst_comment_On_Normal_Active.png");
            // 
            // _imglstInstCommentNormal
            // 
            this._imglstInstCommentNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentNormal.ImageStream")));
            this._imglstInstCommentNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentNormal.Images.SetKeyName(0, "Inst_comment_Off_Normal.png");
            this._imglstInstCommentNormal.Images.SetKeyName(1, "Inst_comment_On_Normal.png");
            // 
            // _imglstPriorityDisable
            // 
            this._imglstPriorityDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityDisable.ImageStream")));
            this._imglstPriorityDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityDisable.Images.SetKeyName(0, "Priority_Off.png");
            this._imglstPriorityDisable.Images.SetKeyName(1, "Priority_Off.png");
            // 
            // _imglstPriorityDownActive
            // 
            this._imglstPriorityDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityDownActive.ImageStream")));
            this._imglstPriorityDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityDownActive.Images.SetKeyName(0, "Priority_Normal_Dwn_Active.png");
            this._imglstPriorityDownActive.Images.SetKeyName(1, "Priority_On_Dwn_Active.png");
            // 
            // _imglstPriorityDown
            // 
            this._imglstPriorityDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityDown.ImageStream")));
            this._imglstPriorityDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityDown.Images.SetKeyName(0, "Priority_On_Dwn.png");
            // 
            // _imglstPriorityOverActive
            // 
            this._imglstPriorityOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityOverActive.ImageStream")));
            this._imglstPriorityOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityOverActive.Images.SetKeyName(0, "Priority_Normal_Hi_Active.png");
            this._imglstPriorityOverActive.Images.SetKeyName(1, "Priority_On_Hi_Active.png");
            // 
            // _imglstPriorityOver
            // 
            this._imglstPriorityOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityOver.ImageStream")));
            this._imglstPriorityOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityOver.Images.SetKeyName(0, "Priority_Normal_Hi.png");
            this._imglstPriorityOver.Images.SetKeyName(1, "Priority_On_Hi.png");
            // 
            // _imglstPriorityNormalActive
            // 
            this._imglstPriorityNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityNormalActive.ImageStream")));
            this._imglstPriorityNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityNormalActive.Images.SetKeyName(0, "Priority_Normal_Active.png");
            this._imglstPriorityNormalActive.Images.SetKeyName(1, "Priority_On_Active.png");
            // 
            // _imglstPriorityNormal
            // 
            this._imglstPriorityNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityNormal.ImageStream")));
            this._imglstPriorityNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityNormal.Images.SetKeyName(0, "Priority_Normal.png");
            this._imglstPriorityNormal.Images.SetKeyName(1, "Priority_On.png");
            // 
            // _imglstRecodeDisable
            // 
            this._imglstRecodeDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeDisable.ImageStream")));
            this._imglstRecodeDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeDisable.Images.SetKeyName(0, "REC_Off.png");
            this._imglstRecodeDisable.Images.SetKeyName(1, "REC_Off.png");
            // 
            // _imglstRecodeDown
            // 
            this._imglstRecodeDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeDown.ImageStream")));
            this._imglstRecodeDown.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeDown.Images.SetKeyName(0, "REC_Dwn.png");
            this._imglstRecodeDown.Images.SetKeyName(1, "REC_On_Dwn.png");
            // 
            // _imglstRecodeNormal
            // 
            this._imglstRecodeNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeNormal.ImageStream")));
            this._imglstRecodeNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeNormal.Images.SetKeyName(0, "REC.png");
            this._imglstRecodeNormal.Images.SetKeyName(1, "REC_On.png");
            // 
            // _imglstRecodeOver
            // 
            this._imglstRecodeOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeOver.ImageStream")));
            this._imglstRecodeOver.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeOver.Images.SetKeyName(0, "REC_Ov.png");
            this._imglstRecodeOver.Images.SetKeyName(1, "REC_On_Ov.png");
            // 
            // _lmglstPlayDisable
            // 
            this._lmglstPlayDisable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayDisable.ImageStream")));
            this._lmglstPlayDisable.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayDisable.Images.SetKeyName(0, "Play_Off.png");
            this._lmglstPlayDisable.Images.SetKeyName(1, "Stop_Off.png");
            // 
            // _lmglstPlayDown
            // 
            this._lmglstPlayDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayDown.ImageStream")));
            this._lmglstPlayDown.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayDown.Images.SetKeyName(0, "Play_On.png");
            this._lmglstPlayDown.Images.SetKeyName(1, "Stop_On.png");
            // 
            // _lmglstPlayNormal
            // 
            this._lmglstPlayNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayNormal.ImageStream")));
            this._lmglstPlayNormal.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayNormal.Images.SetKeyName(0, "Play.png");
            this._lmglstPlayNormal.Images.SetKeyName(1, "Stop.png");
            // 
            // _lmglstPlayOver
            // 
            this._lmglstPlayOver.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayOver.ImageStream")));
            this._lmglstPlayOver.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayOver.Images.SetKeyName(0, "Play_Ov.png");
            this._lmglstPlayOver.Images.SetKeyName(1, "Stop_Ov.png");
            // 
            // _imglstMicDisableActive
            // 
            this._imglstMicDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstMicDisableActive.ImageStream")));
            this._imglstMicDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstMicDisableActive.Images.SetKeyName(0, "Mic_C_Off_Active.png");
            this._imglstMicDisableActive.Images.SetKeyName(1, "Mic_2_Off_Active.png");
            this._imglstMicDisableActive.Images.SetKeyName(2, "Mic_D_Off_Active.png");
            // 
            // _imglstInsertOverDisableActive
            // 
            this._imglstInsertOverDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInsertOverDisableActive.ImageStream")));
            this._imglstInsertOverDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInsertOverDisableActive.Images.SetKeyName(0, "IO_Insert_Off_Active.png");
            this._imglstInsertOverDisableActive.Images.SetKeyName(1, "IO_Ov_Write_Off_Active.png");
            // 
            // _imglstPriorityDisableActive
            // 
            this._imglstPriorityDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPriorityDisableActive.ImageStream")));
            this._imglstPriorityDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPriorityDisableActive.Images.SetKeyName(0, "Priority_Off_Active.png");
            this._imglstPriorityDisableActive.Images.SetKeyName(1, "Priority_Off_Active.png");
            // 
            // _imglstInstCommentDisableActive
            // 
            this._imglstInstCommentDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInstCommentDisableActive.ImageStream")));
            this._imglstInstCommentDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInstCommentDisableActive.Images.SetKeyName(0, "Inst_comment_Disable_Active.png");
            this._imglstInstCommentDisableActive.Images.SetKeyName(1, "Inst_comment_Disable_Active.png");
            // 
            // _imglstInfoDisableActive
            // 
            this._imglstInfoDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstInfoDisableActive.ImageStream")));
            this._imglstInfoDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstInfoDisableActive.Images.SetKeyName(0, "Info_Off_Active.png");
            this._imglstInfoDisableActive.Images.SetKeyName(1, "Info_Off_Active.png");
            // 
            // _imglstPBInstCommentDisableActive
            // 
            this._imglstPBInstCommentDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstPBInstCommentDisableActive.ImageStream")));
            this._imglstPBInstCommentDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstPBInstCommentDisableActive.Images.SetKeyName(0, "PB_Inst_comment_Disable_Active.png");
            this._imglstPBInstCommentDisableActive.Images.SetKeyName(1, "PB_Inst_comment_Disable_Active.png");
            // 
            // _imglstRecodeDisableActive
            // 
            this._imglstRecodeDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeDisableActive.ImageStream")));
            this._imglstRecodeDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeDisableActive.Images.SetKeyName(0, "REC_Off_Active.png");
            this._imglstRecodeDisableActive.Images.SetKeyName(1, "REC_Off_Active.png");
            // 
            // _imglstRecodeDownActive
            // 
            this._imglstRecodeDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeDownActive.ImageStream")));
            this._imglstRecodeDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeDownActive.Images.SetKeyName(0, "REC_Dwn_Active.png");
            this._imglstRecodeDownActive.Images.SetKeyName(1, "REC_On_Dwn_Active.png");
            // 
            // _imglstRecodeNormalActive
            // 
            this._imglstRecodeNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeNormalActive.ImageStream")));
            this._imglstRecodeNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeNormalActive.Images.SetKeyName(0, "REC_Active.png");
            this._imglstRecodeNormalActive.Images.SetKeyName(1, "REC_On_Active.png");
            // 
            // _imglstRecodeOverActive
            // 
            this._imglstRecodeOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imglstRecodeOverActive.ImageStream")));
            this._imglstRecodeOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._imglstRecodeOverActive.Images.SetKeyName(0, "REC_Ov_Active.png");
            this._imglstRecodeOverActive.Images.SetKeyName(1, "REC_On_Ov_Active.png");
            // 
            // _lmglstPlayDisableActive
            // 
            this._lmglstPlayDisableActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayDisableActive.ImageStream")));
            this._lmglstPlayDisableActive.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayDisableActive.Images.SetKeyName(0, "Play_Off_Active.png");
            this._lmglstPlayDisableActive.Images.SetKeyName(1, "Stop_Off_Active.png");
            // 
            // _lmglstPlayDownActive
            // 
            this._lmglstPlayDownActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayDownActive.ImageStream")));
            this._lmglstPlayDownActive.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayDownActive.Images.SetKeyName(0, "Play_On_Active.png");
            this._lmglstPlayDownActive.Images.SetKeyName(1, "Stop_On_Active.png");
            // 
            // _lmglstPlayNormalActive
            // 
            this._lmglstPlayNormalActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayNormalActive.ImageStream")));
            this._lmglstPlayNormalActive.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayNormalActive.Images.SetKeyName(0, "Play_Active.png");
            this._lmglstPlayNormalActive.Images.SetKeyName(1, "Stop_Active.png");
            // 
            // _lmglstPlayOverActive
            // 
            this._lmglstPlayOverActive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_lmglstPlayOverActive.ImageStream")));
            this._lmglstPlayOverActive.TransparentColor = System.Drawing.Color.Transparent;
            this._lmglstPlayOverActive.Images.SetKeyName(0, "Play_Ov_Active.png");
            this._lmglstPlayOverActive.Images.SetKeyName(1, "Stop_Ov_Active.png");
            // 
            // diffTimer
            // 
            this.diffTimer.Tick += new System.EventHandler(this.diffTimer_Tick);
            // 
            // tblLayoutPanelDubleBuff
            // 
            this.tblLayoutPanelDubleBuff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.tblLayoutPanelDubleBuff.AutoSize = true;
            this.tblLayoutPanelDubleBuff.BackColor = System.Drawing.Color.Transparent;
            this.tblLayoutPanelDubleBuff.ColumnCount = 42;
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.71618F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.71619F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.71619F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.89962F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.90012F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.72954F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.550037F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.554879F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.196065F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.196065F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.196065F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1.629038F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblLayoutPanelDubleBuff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblLayoutPanelDubleBuff.Controls.Add(this.PBInstCommentButton, 2, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.separator4, 28, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.panel1, 40, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.separator1, 6, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.priorityButton, 1, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.recordButton, 8, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.recodeVerbalButton, 9, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.volume, 30, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.infoButton, 25, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.noise, 36, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.insertOverButton, 4, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.userCustomizeButton, 23, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.transciribeBarButton, 24, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.separator3, 21, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.speed, 34, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.micButton, 3, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.volumeMeter, 32, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.tone, cNORMAL_BTN_SIZE, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.indipanel, 0, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.positionLength, 25, 0);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.settingButton, 26, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.endButton, 19, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.nextIndexMarkButton, 18, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.fastForwardButton, 17, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.playButton, 16, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.rewindButton, 15, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.previousIndexMarkButton, 14, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.startButton, 13, 1);
            this.tblLayoutPanelDubleBuff.Controls.Add(this.separator2, 11, 1);
            this.tblLayoutPanelDubleBuff.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanelDubleBuff.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPanelDubleBuff.MaximumSize = new System.Drawing.Size(cTBL_LAYOUT_PRE_MAXSIZE, 130);
            this.tblLayoutPanelDubleBuff.Name = "tblLayoutPanelDubleBuff";
            this.tblLayoutPanelDubleBuff.RowCount = 2;
            this.tblLayoutPanelDubleBuff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tblLayoutPanelDubleBuff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tblLayoutPanelDubleBuff.Size = new System.Drawing.Size(966, 98);
            this.tblLayoutPanelDubleBuff.TabIndex = 37;
            // 
            // PBInstCommentButton
            // 
            this.PBInstCommentButton.ActiveImageList = null;
            this.PBInstCommentButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PBInstCommentButton.BackColor = System.Drawing.Color.Transparent;
            this.PBInstCommentButton.ButtonImageActive = null;
            this.PBInstCommentButton.ButtonImageDisable = null;
            this.PBInstCommentButton.ButtonImageDown = null;
            this.PBInstCommentButton.ButtonImageDownActive = null;
            this.PBInstCommentButton.ButtonImageHover = null;
            this.PBInstCommentButton.ButtonImageHoverActive = null;
            this.PBInstCommentButton.ButtonImageNormal = null;
            this.PBInstCommentButton.ButtonImageNormalActive = null;
            this.PBInstCommentButton.ButtonPushed = false;
            this.PBInstCommentButton.DisableImageList = this._imglstPBInstCommentDisable;
            this.PBInstCommentButton.DownImageActiveList = this._imglstPBInstCommentDownActive;
            this.PBInstCommentButton.DownImageList = this._imglstPBInstCommentDown;
            this.PBInstCommentButton.EnabledImageList = true;
            this.PBInstCommentButton.EnabledSpaceKey = false;
            this.PBInstCommentButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PBInstCommentButton.HoverImageActiveList = this._imglstPBInstCommentOverActive;
            this.PBInstCommentButton.HoverImageList = this._imglstPBInstCommentOver;
            this.PBInstCommentButton.Image = ((System.Drawing.Image)(resources.GetObject("PBInstCommentButton.Image")));
            this.PBInstCommentButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.PBInstCommentButton.ImageVisible = true;
            this.PBInstCommentButton.Index = 0;
            this.PBInstCommentButton.Location = new System.Drawing.Point(79, 59);
            this.PBInstCommentButton.Margin = new System.Windows.Forms.Padding(0);
            this.PBInstCommentButton.Name = "PBInstCommentButton";
            this.PBInstCommentButton.NormalImageActiveList = this._imglstPBInstCommentNormalActive;
            this.PBInstCommentButton.NormalImageList = this._imglstPBInstCommentNormal;
            this.PBInstCommentButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.PBInstCommentButton.Status = ImageButton.ImageStatus.None;
            this.PBInstCommentButton.TabIndex = 0;
            this.PBInstCommentButton.TabStop = false;
            this.PBInstCommentButton.TBarMode = false;
            this.PBInstCommentButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PBInstCommentButton_MouseUp);
            // 
            // separator4
            // 
            this.separator4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.separator4.Location = new System.Drawing.Point(701, 57);
            this.separator4.Margin = new System.Windows.Forms.Padding(0);
            this.separator4.Name = "separator4";
            this.separator4.Size = new System.Drawing.Size(4, 39);
            this.separator4.TabIndex = 5;
            this.separator4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.pendingButton);
            this.panel1.Controls.Add(this.finifshedButton);
            this.panel1.Controls.Add(this.statusButton);
            this.panel1.Controls.Add(this.toolButton);
            this.panel1.Location = new System.Drawing.Point(938, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new System.Drawing.Size(10, 95);
            this.panel1.TabIndex = cNORMAL_BTN_SIZE;
            this.panel1.Visible = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(-34, 32);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(112, 30);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.closeButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new System.Drawing.Point(-31, 32);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(112, 30);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // pendingButton
            // 
            this.pendingButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pendingButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pendingButton.Location = new System.Drawing.Point(135, 35);
            this.pendingButton.Margin = new System.Windows.Forms.Padding(0);
            this.pendingButton.Name = "pendingButton";
            this.pendingButton.Size = new System.Drawing.Size(112, 30);
            this.pendingButton.TabIndex = 1;
            this.pendingButton.Text = "Pending";
            this.pendingButton.UseVisualStyleBackColor = true;
            // 
            // finifshedButton
            // 
            this.finifshedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.finifshedButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finifshedButton.Location = new System.Drawing.Point(-34, 32);
            this.finifshedButton.Margin = new System.Windows.Forms.Padding(0);
            this.finifshedButton.Name = "finifshedButton";
            this.finifshedButton.Size = new System.Drawing.Size(112, 30);
            this.finifshedButton.TabIndex = 2;
            this.finifshedButton.Text = "Finifshed";
            this.finifshedButton.UseVisualStyleBackColor = true;
            // 
            // statusButton
            // 
            this.statusButton.ActiveImageList = null;
            this.statusButton.BackColor = System.Drawing.Color.Transparent;
            this.statusButton.ButtonImageActive = null;
            this.statusButton.ButtonImageDisable = null;
            this.statusButton.ButtonImageDown = null;
            this.statusButton.ButtonImageDownActive = null;
            this.statusButton.ButtonImageHover = null;
            this.statusButton.ButtonImageHoverActive = null;
            this.statusButton.ButtonImageNormal = null;
            this.statusButton.ButtonImageNormalActive = null;
            this.statusButton.ButtonPushed = false;
            this.statusButton.DisableImageList = null;
            this.statusButton.DownImageActiveList = this._imglstStatusDownActive;
            this.statusButton.DownImageList = this._imglstStatusDown;
            this.statusButton.Enabled = false;
            this.statusButton.EnabledImageList = true;
            this.statusButton.EnabledSpaceKey = false;
            this.statusButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusButton.HoverImageActiveList = this._imglstStatusOverActive;
            this.statusButton.HoverImageList = this._imglstStatusOver;
            this.statusButton.Image = ((System.Drawing.Image)(resources.GetObject("statusButton.Image")));
            this.statusButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.statusButton.ImageVisible = true;
            this.statusButton.Index = 0;
            this.statusButton.Location = new System.Drawing.Point(236, 3);
            this.statusButton.Margin = new System.Windows.Forms.Padding(0);
            this.statusButton.Name = "statusButton";
            this.statusButton.NormalImageActiveList = this._imglstStatusNormalActive;
            this.statusButton.NormalImageList = this._imglstStatusNormal;
            this.statusButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.statusButton.Status = ImageButton.ImageStatus.None;
            this.statusButton.TabIndex = 0;
            this.statusButton.TabStop = false;
            this.statusButton.TBarMode = false;
            this.statusButton.Visible = false;
            // 
            // toolButton
            // 
            this.toolButton.ActiveImageList = null;
            this.toolButton.BackColor = System.Drawing.Color.Transparent;
            this.toolButton.ButtonImageActive = null;
            this.toolButton.ButtonImageDisable = null;
            this.toolButton.ButtonImageDown = null;
            this.toolButton.ButtonImageDownActive = null;
            this.toolButton.ButtonImageHover = null;
            this.toolButton.ButtonImageHoverActive = null;
            this.toolButton.ButtonImageNormal = null;
            this.toolButton.ButtonImageNormalActive = null;
            this.toolButton.ButtonPushed = false;
            this.toolButton.DisableImageList = null;
            this.toolButton.DownImageActiveList = this._imglstToolDownActive;
            this.toolButton.DownImageList = this._imglstToolDown;
            this.toolButton.EnabledImageList = true;
            this.toolButton.EnabledSpaceKey = false;
            this.toolButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolButton.HoverImageActiveList = this._imglstToolOverActive;
            this.toolButton.HoverImageList = this._imglstToolOver;
            this.toolButton.Image = ((System.Drawing.Image)(resources.GetObject("toolButton.Image")));
            this.toolButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.toolButton.ImageVisible = true;
            this.toolButton.Index = 0;
            this.toolButton.Location = new System.Drawing.Point(11, 55);
            this.toolButton.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton.Name = "toolButton";
            this.toolButton.NormalImageActiveList = this._imglstToolNormalActive;
            this.toolButton.NormalImageList = this._imglstToolNormal;
            this.toolButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.toolButton.Status = ImageButton.ImageStatus.None;
            this.toolButton.TabIndex = 0;
            this.toolButton.TabStop = false;
            this.toolButton.TBarMode = false;
            // 
            // separator1
            // 
            this.separator1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.separator1.Location = new System.Drawing.Point(154, 57);
            this.separator1.Margin = new System.Windows.Forms.Padding(0);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(4, 39);
            this.separator1.TabIndex = 5;
            this.separator1.TabStop = false;
            // 
            // priorityButton
            // 
            this.priorityButton.ActiveImageList = null;
            this.priorityButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.priorityButton.BackColor = System.Drawing.Color.Transparent;
            this.priorityButton.ButtonImageActive = null;
            this.priorityButton.ButtonImageDisable = null;
            this.priorityButton.ButtonImageDown = null;
            this.priorityButton.ButtonImageDownActive = null;
            this.priorityButton.ButtonImageHover = null;
            this.priorityButton.ButtonImageHoverActive = null;
            this.priorityButton.ButtonImageNormal = null;
            this.priorityButton.ButtonImageNormalActive = null;
            this.priorityButton.ButtonPushed = false;
            this.priorityButton.DisableImageList = this._imglstPriorityDisable;
            this.priorityButton.DownImageActiveList = this._imglstPriorityDownActive;
            this.priorityButton.DownImageList = this._imglstPriorityDown;
            this.priorityButton.EnabledImageList = true;
            this.priorityButton.EnabledSpaceKey = false;
            this.priorityButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priorityButton.HoverImageActiveList = this._imglstPriorityOverActive;
            this.priorityButton.HoverImageList = this._imglstPriorityOver;
            this.priorityButton.Image = ((System.Drawing.Image)(resources.GetObject("priorityButton.Image")));
            this.priorityButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.priorityButton.ImageVisible = true;
            this.priorityButton.Index = 0;
            this.priorityButton.Location = new System.Drawing.Point(36, 59);
            this.priorityButton.Margin = new System.Windows.Forms.Padding(0);
            this.priorityButton.MinimumSize = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.priorityButton.Name = "priorityButton";
            this.priorityButton.NormalImageActiveList = this._imglstPriorityNormalActive;
            this.priorityButton.NormalImageList = this._imglstPriorityNormal;
            this.priorityButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.priorityButton.Status = ImageButton.ImageStatus.None;
            this.priorityButton.TabIndex = 0;
            this.priorityButton.TBarMode = false;
            // 
            // recordButton
            // 
            this.recordButton.ActiveImageList = null;
            this.recordButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recordButton.BackColor = System.Drawing.Color.Transparent;
            this.recordButton.ButtonImageActive = null;
            this.recordButton.ButtonImageDisable = null;
            this.recordButton.ButtonImageDown = null;
            this.recordButton.ButtonImageDownActive = null;
            this.recordButton.ButtonImageHover = null;
            this.recordButton.ButtonImageHoverActive = null;
            this.recordButton.ButtonImageNormal = null;
            this.recordButton.ButtonImageNormalActive = null;
            this.recordButton.ButtonPushed = false;
            this.recordButton.DisableImageList = this._imglstRecodeDisable;
            this.recordButton.DownImageActiveList = this._imglstRecodeDownActive;
            this.recordButton.DownImageList = this._imglstRecodeDown;
            this.recordButton.EnabledImageList = true;
            this.recordButton.EnabledSpaceKey = false;
            this.recordButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.recordButton.HoverImageActiveList = this._imglstRecodeOverActive;
            this.recordButton.HoverImageList = this._imglstRecodeOver;
            this.recordButton.Image = ((System.Drawing.Image)(resources.GetObject("recordButton.Image")));
            this.recordButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.recordButton.ImageVisible = true;
            this.recordButton.Index = 0;
            this.recordButton.Location = new System.Drawing.Point(193, 59);
            this.recordButton.Margin = new System.Windows.Forms.Padding(0);
            this.recordButton.Name = "recordButton";
            this.recordButton.NormalImageActiveList = this._imglstRecodeNormalActive;
            this.recordButton.NormalImageList = this._imglstRecodeNormal;
            this.recordButton.Size = new System.Drawing.Size(1, 36);
            this.recordButton.Status = ImageButton.ImageStatus.None;
            this.recordButton.TabIndex = 0;
            this.recordButton.TabStop = false;
            this.recordButton.TBarMode = false;
            // 
            // recodeVerbalButton
            // 
            this.recodeVerbalButton.ActiveImageList = null;
            this.recodeVerbalButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recodeVerbalButton.BackColor = System.Drawing.Color.Transparent;
            this.recodeVerbalButton.ButtonImageActive = null;
            this.recodeVerbalButton.ButtonImageDisable = null;
            this.recodeVerbalButton.ButtonImageDown = null;
            this.recodeVerbalButton.ButtonImageDownActive = null;
            this.recodeVerbalButton.ButtonImageHover = null;
            this.recodeVerbalButton.ButtonImageHoverActive = null;
            this.recodeVerbalButton.ButtonImageNormal = null;
            this.recodeVerbalButton.ButtonImageNormalActive = null;
            this.recodeVerbalButton.ButtonPushed = false;
            this.recodeVerbalButton.DisableImageList = null;
            this.recodeVerbalButton.DownImageActiveList = null;
            this.recodeVerbalButton.DownImageList = null;
            this.recodeVerbalButton.EnabledSpaceKey = false;
            this.recodeVerbalButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.recodeVerbalButton.HoverImageActiveList = null;
            this.recodeVerbalButton.HoverImageList = null;
            this.recodeVerbalButton.Image = null;
            this.recodeVerbalButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.recodeVerbalButton.ImageVisible = true;
            this.recodeVerbalButton.Index = 0;
            this.recodeVerbalButton.Location = new System.Drawing.Point(196, 60);
            this.recodeVerbalButton.Name = "recodeVerbalButton";
            this.recodeVerbalButton.NormalImageActiveList = null;
            this.recodeVerbalButton.NormalImageList = null;
            this.recodeVerbalButton.Size = new System.Drawing.Size(1, 33);
            this.recodeVerbalButton.Status = ImageButton.ImageStatus.None;
            this.recodeVerbalButton.TabIndex = 0;
            this.recodeVerbalButton.TabStop = false;
            this.recodeVerbalButton.TBarMode = false;
            // 
            // volume
            // 
            this.volume.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.volume.BackColor = System.Drawing.Color.Transparent;
            this.volume.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volume.Location = new System.Drawing.Point(727, 1);
            this.volume.Margin = new System.Windows.Forms.Padding(0);
            this.volume.Name = "volume";
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.volume, 2);
            this.volume.Size = new System.Drawing.Size(16, 95);
            this.volume.TabIndex = 0;
            this.volume.TabStop = false;
            this.volume.Value = ((uint)(100u));
            // 
            // infoButton
            // 
            this.infoButton.ActiveImageList = null;
            this.infoButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infoButton.BackColor = System.Drawing.Color.Transparent;
            this.infoButton.ButtonImageActive = null;
            this.infoButton.ButtonImageDisable = null;
            this.infoButton.ButtonImageDown = null;
            this.infoButton.ButtonImageDownActive = null;
            this.infoButton.ButtonImageHover = null;
            this.infoButton.ButtonImageHoverActive = null;
            this.infoButton.ButtonImageNormal = null;
            this.infoButton.ButtonImageNormalActive = null;
            this.infoButton.ButtonPushed = false;
            this.infoButton.DisableImageList = this._imglstInfoDisable;
            this.infoButton.DownImageActiveList = this._imglstInfoDownActive;
            this.infoButton.DownImageList = this._imglstInfoDown;
            this.infoButton.EnabledImageList = true;
            this.infoButton.EnabledSpaceKey = false;
            this.infoButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoButton.HoverImageActiveList = this._imglstInfoOverActive;
            this.infoButton.HoverImageList = this._imglstInfoOver;
            this.infoButton.Image = ((System.Drawing.Image)(resources.GetObject("infoButton.Image")));
            this.infoButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.infoButton.ImageVisible = true;
            this.infoButton.Index = 0;
            this.infoButton.Location = new System.Drawing.Point(573, 59);
            this.infoButton.Margin = new System.Windows.Forms.Padding(0);
            this.infoButton.Name = "infoButton";
            this.infoButton.NormalImageActiveList = this._imglstInfoNormalActive;
            this.infoButton.NormalImageList = this._imglstInfoNormal;
            this.infoButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.infoButton.Status = ImageButton.ImageStatus.None;
            this.infoButton.TabIndex = 0;
            this.infoButton.TabStop = false;
            this.infoButton.TBarMode = false;
            // 
            // noise
            // 
            this.noise.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.noise.BackColor = System.Drawing.Color.Transparent;
            this.noise.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.noise.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noise.InitValue = 0;
            this.noise.Location = new System.Drawing.Point(850, 22);
            this.noise.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.noise.MinimumSize = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.noise.Name = "noise";
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.noise, 2);
            this.noise.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.noise.TabIndex = 31;
            this.noise.TabStop = false;
            // 
            // insertOverButton
            // 
            this.insertOverButton.ActiveImageList = null;
            this.insertOverButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.insertOverButton.BackColor = System.Drawing.Color.Transparent;
            this.insertOverButton.ButtonImageActive = null;
            this.insertOverButton.ButtonImageDisable = null;
            this.insertOverButton.ButtonImageDown = null;
            this.insertOverButton.ButtonImageDownActive = null;
            this.insertOverButton.ButtonImageHover = null;
            this.insertOverButton.ButtonImageHoverActive = null;
            this.insertOverButton.ButtonImageNormal = null;
            this.insertOverButton.ButtonImageNormalActive = null;
            this.insertOverButton.ButtonPushed = false;
            this.insertOverButton.DisableImageList = this._imglstInsertOverDisable;
            this.insertOverButton.DownImageActiveList = this._imglstInsertOverDownActive;
            this.insertOverButton.DownImageList = this._imglstInsertOverDown;
            this.insertOverButton.EnabledImageList = true;
            this.insertOverButton.EnabledSpaceKey = false;
            this.insertOverButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.insertOverButton.HoverImageActiveList = this._imglstInsertOverOverActive;
            this.insertOverButton.HoverImageList = this._imglstInsertOverOver;
            this.insertOverButton.Image = ((System.Drawing.Image)(resources.GetObject("insertOverButton.Image")));
            this.insertOverButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.insertOverButton.ImageVisible = true;
            this.insertOverButton.Index = 0;
            this.insertOverButton.Location = new System.Drawing.Point(120, 59);
            this.insertOverButton.Margin = new System.Windows.Forms.Padding(0);
            this.insertOverButton.Name = "insertOverButton";
            this.insertOverButton.NormalImageActiveList = this._imglstInsertOverNormalActive;
            this.insertOverButton.NormalImageList = this._imglstInsertOverNormal;
            this.insertOverButton.Size = new System.Drawing.Size(1, 36);
            this.insertOverButton.Status = ImageButton.ImageStatus.None;
            this.insertOverButton.TabIndex = 0;
            this.insertOverButton.TabStop = false;
            this.insertOverButton.TBarMode = false;
            this.insertOverButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InsertOverButton_MouseUp);
            // 
            // userCustomizeButton
            // 
            this.userCustomizeButton.ActiveImageList = null;
            this.userCustomizeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.userCustomizeButton.BackColor = System.Drawing.Color.Transparent;
            this.userCustomizeButton.ButtonImageActive = null;
            this.userCustomizeButton.ButtonImageDisable = null;
            this.userCustomizeButton.ButtonImageDown = null;
            this.userCustomizeButton.ButtonImageDownActive = null;
            this.userCustomizeButton.ButtonImageHover = null;
            this.userCustomizeButton.ButtonImageHoverActive = null;
            this.userCustomizeButton.ButtonImageNormal = null;
            this.userCustomizeButton.ButtonImageNormalActive = null;
            this.userCustomizeButton.ButtonPushed = false;
            this.userCustomizeButton.DisableImageList = null;
            this.userCustomizeButton.DownImageActiveList = null;
            this.userCustomizeButton.DownImageList = null;
            this.userCustomizeButton.EnabledSpaceKey = false;
            this.userCustomizeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userCustomizeButton.HoverImageActiveList = null;
            this.userCustomizeButton.HoverImageList = null;
            this.userCustomizeButton.Image = null;
            this.userCustomizeButton.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.userCustomizeButton.ImageVisible = true;
            this.userCustomizeButton.Index = 0;
            this.userCustomizeButton.Location = new System.Drawing.Point(571, 59);
            this.userCustomizeButton.Margin = new System.Windows.Forms.Padding(0);
            this.userCustomizeButton.Name = "userCustomizeButton";
            this.userCustomizeButton.NormalImageActiveList = null;
            this.userCustomizeButton.NormalImageList = null;
            this.userCustomizeButton.Size = new System.Drawing.Size(1, 36);
            this.userCustomizeButton.Status = ImageButton.ImageStatus.None;
            this.userCustomizeButton.TabIndex = 0;
            this.userCustomizeButton.TabStop = false;
            this.userCustomizeButton.TBarMode = false;
            // 
            // transciribeBarButton
            // 
            this.transciribeBarButton.ActiveImageList = null;
            this.transciribeBarButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.transciribeBarButton.BackColor = System.Drawing.Color.Transparent;
            this.transciribeBarButton.ButtonImageActive = null;
            this.transciribeBarButton.ButtonImageDisable = null;
            this.transciribeBarButton.ButtonImageDown = null;
            this.transciribeBarButton.ButtonImageDownActive = null;
            this.transciribeBarButton.ButtonImageHover = null;
            this.transciribeBarButton.ButtonImageHoverActive = null;
            this.transciribeBarButton.ButtonImageNormal = null;
            this.transciribeBarButton.ButtonImageNormalActive = null;
            this.transciribeBarButton.ButtonPushed = false;
            this.transciribeBarButton.DisableImageList = null;
            this.transciribeBarButton.DownImageActiveList = null;
            this.transciribeBarButton.DownImageList = null;
            this.transciribeBarButton.EnabledSpaceKey = false;
            this.transciribeBarButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transciribeBarButton.HoverImageActiveList = null;
            this.transciribeBarButton.HoverImageList = null;
            this.transciribeBarButton.Image = null;
            this.transciribeBarButton.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.transciribeBarButton.ImageVisible = true;
            this.transciribeBarButton.Index = 0;
            this.transciribeBarButton.Location = new System.Drawing.Point(571, 59);
            this.transciribeBarButton.Margin = new System.Windows.Forms.Padding(0);
            this.transciribeBarButton.Name = "transciribeBarButton";
            this.transciribeBarButton.NormalImageActiveList = null;
            this.transciribeBarButton.NormalImageList = null;
            this.transciribeBarButton.Size = new System.Drawing.Size(1, 36);
            this.transciribeBarButton.Status = ImageButton.ImageStatus.None;
            this.transciribeBarButton.TabIndex = 0;
            this.transciribeBarButton.TabStop = false;
            this.transciribeBarButton.TBarMode = false;
            // 
            // separator3
            // 
            this.separator3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.separator3.Location = new System.Drawing.Point(526, 57);
            this.separator3.Margin = new System.Windows.Forms.Padding(0);
            this.separator3.Name = "separator3";
            this.separator3.Size = new System.Drawing.Size(4, 39);
            this.separator3.TabIndex = 4;
            this.separator3.TabStop = false;
            // 
            // speed
            // 
            this.speed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.speed.BackColor = System.Drawing.Color.Transparent;
            this.speed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.speed.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.speed.InitValue = 50;
            this.speed.Location = new System.Drawing.Point(804, 22);
            this.speed.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.speed.MinimumSize = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.speed.Name = "speed";
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.speed, 2);
            this.speed.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.speed.TabIndex = 0;
            this.speed.TabStop = false;
            // 
            // micButton
            // 
            this.micButton.ActiveImageList = null;
            this.micButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.micButton.BackColor = System.Drawing.Color.Transparent;
            this.micButton.ButtonImageActive = null;
            this.micButton.ButtonImageDisable = null;
            this.micButton.ButtonImageDown = null;
            this.micButton.ButtonImageDownActive = null;
            this.micButton.ButtonImageHover = null;
            this.micButton.ButtonImageHoverActive = null;
            this.micButton.ButtonImageNormal = null;
            this.micButton.ButtonImageNormalActive = null;
            this.micButton.ButtonPushed = false;
            this.micButton.DisableImageList = this._imglstMicDisable;
            this.micButton.DownImageActiveList = this._imglstMicDownActive;
            this.micButton.DownImageList = this._imglstMicDown;
            this.micButton.EnabledImageList = true;
            this.micButton.EnabledSpaceKey = false;
            this.micButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.micButton.HoverImageActiveList = this._imglstMicOverActive;
            this.micButton.HoverImageList = this._imglstMicOver;
            this.micButton.Image = ((System.Drawing.Image)(resources.GetObject("micButton.Image")));
            this.micButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.micButton.ImageVisible = true;
            this.micButton.Index = 0;
            this.micButton.Location = new System.Drawing.Point(120, 59);
            this.micButton.Margin = new System.Windows.Forms.Padding(0);
            this.micButton.Name = "micButton";
            this.micButton.NormalImageActiveList = this._imglstMicNormalActive;
            this.micButton.NormalImageList = this._imglstMicNormal;
            this.micButton.Size = new System.Drawing.Size(1, 36);
            this.micButton.Status = ImageButton.ImageStatus.None;
            this.micButton.TabIndex = 0;
            this.micButton.TabStop = false;
            this.micButton.TBarMode = false;
            // 
            // volumeMeter
            // 
            this.volumeMeter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.volumeMeter.BackColor = System.Drawing.Color.Transparent;
            this.volumeMeter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.volumeMeter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volumeMeter.Location = new System.Drawing.Point(764, 1);
            this.volumeMeter.Margin = new System.Windows.Forms.Padding(0);
            this.volumeMeter.MinimumSize = new System.Drawing.Size(28, 95);
            this.volumeMeter.Name = "volumeMeter";
            this.volumeMeter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.volumeMeter, 2);
            this.volumeMeter.Size = new System.Drawing.Size(28, 95);
            this.volumeMeter.TabIndex = 0;
            this.volumeMeter.TabStop = false;
            // 
            // tone
            // 
            this.tone.AllowDrop = true;
            this.tone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tone.BackColor = System.Drawing.Color.Transparent;
            this.tone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tone.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tone.InitValue = -100;
            this.tone.Location = new System.Drawing.Point(896, 22);
            this.tone.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            this.tone.MinimumSize = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.tone.Name = "tone";
            this.tblLayoutPanelDubleBuff.SetRowSpan(this.tone, 2);
            this.tone.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 56);
            this.tone.TabIndex = 0;
            this.tone.TabStop = false;
            // 
            // indipanel
            // 
            this.indipanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblLayoutPanelDubleBuff.SetColumnSpan(this.indipanel, 25);
            this.indipanel.Controls.Add(this.timeScale);
            this.indipanel.Controls.Add(this.timeDomainSlider);
            this.indipanel.Controls.Add(this.indicator);
            this.indipanel.Controls.Add(this.timeDomain);
            this.indipanel.Location = new System.Drawing.Point(0, 0);
            this.indipanel.Margin = new System.Windows.Forms.Padding(0);
            this.indipanel.Name = "indipanel";
            this.indipanel.Size = new System.Drawing.Size(571, 56);
            this.indipanel.TabIndex = 35;
            // 
            // timeScale
            // 
            this.timeScale.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.timeScale.BackColor = System.Drawing.Color.Transparent;
            this.timeScale.DiffPosition = ((long)(0));
            this.timeScale.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeScale.Length = ((uint)(0u));
            this.timeScale.Location = new System.Drawing.Point(10, 23);
            this.timeScale.Margin = new System.Windows.Forms.Padding(0);
            this.timeScale.Name = "timeScale";
            this.timeScale.Position = ((uint)(0u));
            this.timeScale.RecordMode = false;
            this.timeScale.Size = new System.Drawing.Size(548, 13);
            this.timeScale.TabIndex = 0;
            this.timeScale.TabStop = false;
            // 
            // timeDomainSlider
            // 
            this.timeDomainSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.timeDomainSlider.BackColor = System.Drawing.Color.Transparent;
            this.timeDomainSlider.DiffPosition = ((long)(0));
            this.timeDomainSlider.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeDomainSlider.Length = ((uint)(0u));
            this.timeDomainSlider.Location = new System.Drawing.Point(10, 37);
            this.timeDomainSlider.Margin = new System.Windows.Forms.Padding(0);
            this.timeDomainSlider.Name = "timeDomainSlider";
            this.timeDomainSlider.Position = ((uint)(0u));
            this.timeDomainSlider.RecordMode = false;
            this.timeDomainSlider.Size = new System.Drawing.Size(488, 10);
            this.timeDomainSlider.TabIndex = 0;
            this.timeDomainSlider.TabStop = false;
            // 
            // indicator
            // 
            this.indicator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.indicator.BackColor = System.Drawing.Color.Transparent;
            this.indicator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.indicator.DiffPosition = ((long)(0));
            this.indicator.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indicator.Length = ((uint)(0u));
            this.indicator.Location = new System.Drawing.Point(0, 9);
            this.indicator.Margin = new System.Windows.Forms.Padding(0);
            this.indicator.Name = "indicator";
            this.indicator.NowTime = ((uint)(0u));
            this.indicator.Position = ((uint)(0u));
            this.indicator.RecordMode = false;
            this.indicator.Size = new System.Drawing.Size(570, 16);
            this.indicator.Style = Indicator.ControlStyle.Normal;
            this.indicator.TabIndex = 0;
            this.indicator.TabStop = false;
            // 
            // timeDomain
            // 
            this.timeDomain.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.timeDomain.BackColor = System.Drawing.Color.Transparent;
            this.timeDomain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.timeDomain.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeDomain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.timeDomain.Location = new System.Drawing.Point(498, 37);
            this.timeDomain.Margin = new System.Windows.Forms.Padding(0);
            this.timeDomain.Name = "timeDomain";
            this.timeDomain.Size = new System.Drawing.Size(60, 14);
            this.timeDomain.TabIndex = 0;
            this.timeDomain.TabStop = false;
            this.timeDomain.TimeScale = TimeDomain.enumScale.Minitus1;
            // 
            // positionLength
            // 
            this.positionLength.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.positionLength.BackColor = System.Drawing.Color.Transparent;
            this.positionLength.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tblLayoutPanelDubleBuff.SetColumnSpan(this.positionLength, 4);
            this.positionLength.DisplayLengthInsteadOfRemaning = true;
            this.positionLength.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.positionLength.Location = new System.Drawing.Point(577, 13);
            this.positionLength.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.positionLength.MaximumSize = new System.Drawing.Size(112, 30);
            this.positionLength.MinimumSize = new System.Drawing.Size(112, 30);
            this.positionLength.Name = "positionLength";
            this.positionLength.Size = new System.Drawing.Size(112, 30);
            this.positionLength.TabIndex = 33;
            this.positionLength.TabStop = false;
            // 
            // settingButton
            // 
            this.settingButton.ActiveImageList = null;
            this.settingButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.settingButton.BackColor = System.Drawing.Color.Transparent;
            this.settingButton.ButtonImageActive = null;
            this.settingButton.ButtonImageDisable = null;
            this.settingButton.ButtonImageDown = null;
            this.settingButton.ButtonImageDownActive = null;
            this.settingButton.ButtonImageHover = null;
            this.settingButton.ButtonImageHoverActive = null;
            this.settingButton.ButtonImageNormal = null;
            this.settingButton.ButtonImageNormalActive = null;
            this.settingButton.ButtonPushed = false;
            this.settingButton.DisableImageList = null;
            this.settingButton.DownImageActiveList = null;
            this.settingButton.DownImageList = null;
            this.settingButton.EnabledSpaceKey = false;
            this.settingButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingButton.HoverImageActiveList = null;
            this.settingButton.HoverImageList = null;
            this.settingButton.Image = null;
            this.settingButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.settingButton.ImageVisible = true;
            this.settingButton.Index = 0;
            this.settingButton.Location = new System.Drawing.Point(616, 59);
            this.settingButton.Margin = new System.Windows.Forms.Padding(0);
            this.settingButton.Name = "settingButton";
            this.settingButton.NormalImageActiveList = null;
            this.settingButton.NormalImageList = null;
            this.settingButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.settingButton.Status = ImageButton.ImageStatus.None;
            this.settingButton.TabIndex = 0;
            this.settingButton.TabStop = false;
            this.settingButton.TBarMode = false;
            // 
            // endButton
            // 
            this.endButton.ActiveImageList = null;
            this.endButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.endButton.BackColor = System.Drawing.Color.Transparent;
            this.endButton.ButtonImageActive = null;
            this.endButton.ButtonImageDisable = null;
            this.endButton.ButtonImageDown = null;
            this.endButton.ButtonImageDownActive = null;
            this.endButton.ButtonImageHover = null;
            this.endButton.ButtonImageHoverActive = null;
            this.endButton.ButtonImageNormal = null;
            this.endButton.ButtonImageNormalActive = null;
            this.endButton.ButtonPushed = false;
            this.endButton.DisableImageList = null;
            this.endButton.DownImageActiveList = null;
            this.endButton.DownImageList = null;
            this.endButton.EnabledSpaceKey = false;
            this.endButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endButton.HoverImageActiveList = null;
            this.endButton.HoverImageList = null;
            this.endButton.Image = null;
            this.endButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.endButton.ImageVisible = true;
            this.endButton.Index = 0;
            this.endButton.Location = new System.Drawing.Point(462, 59);
            this.endButton.Margin = new System.Windows.Forms.Padding(0);
            this.endButton.Name = "endButton";
            this.endButton.NormalImageActiveList = null;
            this.endButton.NormalImageList = null;
            this.endButton.Size = new System.Drawing.Size(24, 36);
            this.endButton.Status = ImageButton.ImageStatus.None;
            this.endButton.TabIndex = 0;
            this.endButton.TabStop = false;
            this.endButton.TBarMode = false;
            // 
            // nextIndexMarkButton
            // 
            this.nextIndexMarkButton.ActiveImageList = null;
            this.nextIndexMarkButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nextIndexMarkButton.BackColor = System.Drawing.Color.Transparent;
            this.nextIndexMarkButton.ButtonImageActive = null;
            this.nextIndexMarkButton.ButtonImageDisable = null;
            this.nextIndexMarkButton.ButtonImageDown = null;
            this.nextIndexMarkButton.ButtonImageDownActive = null;
            this.nextIndexMarkButton.ButtonImageHover = null;
            this.nextIndexMarkButton.ButtonImageHoverActive = null;
            this.nextIndexMarkButton.ButtonImageNormal = null;
            this.nextIndexMarkButton.ButtonImageNormalActive = null;
            this.nextIndexMarkButton.ButtonPushed = false;
            this.nextIndexMarkButton.DisableImageList = null;
            this.nextIndexMarkButton.DownImageActiveList = null;
            this.nextIndexMarkButton.DownImageList = null;
            this.nextIndexMarkButton.EnabledSpaceKey = false;
            this.nextIndexMarkButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextIndexMarkButton.HoverImageActiveList = null;
            this.nextIndexMarkButton.HoverImageList = null;
            this.nextIndexMarkButton.Image = null;
            this.nextIndexMarkButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.nextIndexMarkButton.ImageVisible = true;
            this.nextIndexMarkButton.Index = 0;
            this.nextIndexMarkButton.Location = new System.Drawing.Point(415, 59);
            this.nextIndexMarkButton.Margin = new System.Windows.Forms.Padding(0);
            this.nextIndexMarkButton.Name = "nextIndexMarkButton";
            this.nextIndexMarkButton.NormalImageActiveList = null;
            this.nextIndexMarkButton.NormalImageList = null;
            this.nextIndexMarkButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.nextIndexMarkButton.Status = ImageButton.ImageStatus.None;
            this.nextIndexMarkButton.TabIndex = 0;
            this.nextIndexMarkButton.TabStop = false;
            this.nextIndexMarkButton.TBarMode = false;
            // 
            // fastForwardButton
            // 
            this.fastForwardButton.ActiveImageList = null;
            this.fastForwardButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fastForwardButton.BackColor = System.Drawing.Color.Transparent;
            this.fastForwardButton.ButtonImageActive = null;
            this.fastForwardButton.ButtonImageDisable = null;
            this.fastForwardButton.ButtonImageDown = null;
            this.fastForwardButton.ButtonImageDownActive = null;
            this.fastForwardButton.ButtonImageHover = null;
            this.fastForwardButton.ButtonImageHoverActive = null;
            this.fastForwardButton.ButtonImageNormal = null;
            this.fastForwardButton.ButtonImageNormalActive = null;
            this.fastForwardButton.ButtonPushed = false;
            this.fastForwardButton.DisableImageList = null;
            this.fastForwardButton.DownImageActiveList = null;
            this.fastForwardButton.DownImageList = null;
            this.fastForwardButton.EnabledSpaceKey = false;
            this.fastForwardButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fastForwardButton.HoverImageActiveList = null;
            this.fastForwardButton.HoverImageList = null;
            this.fastForwardButton.Image = null;
            this.fastForwardButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.fastForwardButton.ImageVisible = true;
            this.fastForwardButton.Index = 0;
            this.fastForwardButton.Location = new System.Drawing.Point(369, 59);
            this.fastForwardButton.Margin = new System.Windows.Forms.Padding(0);
            this.fastForwardButton.Name = "fastForwardButton";
            this.fastForwardButton.NormalImageActiveList = null;
            this.fastForwardButton.NormalImageList = null;
            this.fastForwardButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.fastForwardButton.Status = ImageButton.ImageStatus.None;
            this.fastForwardButton.TabIndex = 0;
            this.fastForwardButton.TabStop = false;
            this.fastForwardButton.TBarMode = false;
            // 
            // playButton
            // 
            this.playButton.ActiveImageList = null;
            this.playButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.playButton.BackColor = System.Drawing.Color.Transparent;
            this.playButton.ButtonImageActive = null;
            this.playButton.ButtonImageDisable = null;
            this.playButton.ButtonImageDown = null;
            this.playButton.ButtonImageDownActive = null;
            this.playButton.ButtonImageHover = null;
            this.playButton.ButtonImageHoverActive = null;
            this.playButton.ButtonImageNormal = null;
            this.playButton.ButtonImageNormalActive = null;
            this.playButton.ButtonPushed = false;
            this.playButton.DisableImageList = this._lmglstPlayDisable;
            this.playButton.DownImageActiveList = this._lmglstPlayDownActive;
            this.playButton.DownImageList = this._lmglstPlayDown;
            this.playButton.EnabledImageList = true;
            this.playButton.EnabledSpaceKey = false;
            this.playButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.playButton.HoverImageActiveList = this._lmglstPlayOverActive;
            this.playButton.HoverImageList = this._lmglstPlayOver;
            this.playButton.Image = ((System.Drawing.Image)(resources.GetObject("playButton.Image")));
            this.playButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.playButton.ImageVisible = true;
            this.playButton.Index = 0;
            this.playButton.Location = new System.Drawing.Point(323, 59);
            this.playButton.Margin = new System.Windows.Forms.Padding(0);
            this.playButton.Name = "playButton";
            this.playButton.NormalImageActiveList = this._lmglstPlayNormalActive;
            this.playButton.NormalImageList = this._lmglstPlayNormal;
            this.playButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.playButton.Status = ImageButton.ImageStatus.None;
            this.playButton.TabIndex = 0;
            this.playButton.TabStop = false;
            this.playButton.TBarMode = false;
            // 
            // rewindButton
            // 
            this.rewindButton.ActiveImageList = null;
            this.rewindButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rewindButton.BackColor = System.Drawing.Color.Transparent;
            this.rewindButton.ButtonImageActive = null;
            this.rewindButton.ButtonImageDisable = null;
            this.rewindButton.ButtonImageDown = null;
            this.rewindButton.ButtonImageDownActive = null;
            this.rewindButton.ButtonImageHover = null;
            this.rewindButton.ButtonImageHoverActive = null;
            this.rewindButton.ButtonImageNormal = null;
            this.rewindButton.ButtonImageNormalActive = null;
            this.rewindButton.ButtonPushed = false;
            this.rewindButton.DisableImageList = null;
            this.rewindButton.DownImageActiveList = null;
            this.rewindButton.DownImageList = null;
            this.rewindButton.EnabledSpaceKey = false;
            this.rewindButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rewindButton.HoverImageActiveList = null;
            this.rewindButton.HoverImageList = null;
            this.rewindButton.Image = null;
            this.rewindButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.rewindButton.ImageVisible = true;
            this.rewindButton.Index = 0;
            this.rewindButton.Location = new System.Drawing.Point(277, 59);
            this.rewindButton.Margin = new System.Windows.Forms.Padding(0);
            this.rewindButton.Name = "rewindButton";
            this.rewindButton.NormalImageActiveList = null;
            this.rewindButton.NormalImageList = null;
            this.rewindButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.rewindButton.Status = ImageButton.ImageStatus.None;
            this.rewindButton.TabIndex = 0;
            this.rewindButton.TabStop = false;
            this.rewindButton.TBarMode = false;
            // 
            // previousIndexMarkButton
            // 
            this.previousIndexMarkButton.ActiveImageList = null;
            this.previousIndexMarkButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.previousIndexMarkButton.BackColor = System.Drawing.Color.Transparent;
            this.previousIndexMarkButton.ButtonImageActive = null;
            this.previousIndexMarkButton.ButtonImageDisable = null;
            this.previousIndexMarkButton.ButtonImageDown = null;
            this.previousIndexMarkButton.ButtonImageDownActive = null;
            this.previousIndexMarkButton.ButtonImageHover = null;
            this.previousIndexMarkButton.ButtonImageHoverActive = null;
            this.previousIndexMarkButton.ButtonImageNormal = null;
            this.previousIndexMarkButton.ButtonImageNormalActive = null;
            this.previousIndexMarkButton.ButtonPushed = false;
            this.previousIndexMarkButton.DisableImageList = null;
            this.previousIndexMarkButton.DownImageActiveList = null;
            this.previousIndexMarkButton.DownImageList = null;
            this.previousIndexMarkButton.EnabledSpaceKey = false;
            this.previousIndexMarkButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.previousIndexMarkButton.HoverImageActiveList = null;
            this.previousIndexMarkButton.HoverImageList = null;
            this.previousIndexMarkButton.Image = null;
            this.previousIndexMarkButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.previousIndexMarkButton.ImageVisible = true;
            this.previousIndexMarkButton.Index = 0;
            this.previousIndexMarkButton.Location = new System.Drawing.Point(231, 59);
            this.previousIndexMarkButton.Margin = new System.Windows.Forms.Padding(0);
            this.previousIndexMarkButton.Name = "previousIndexMarkButton";
            this.previousIndexMarkButton.NormalImageActiveList = null;
            this.previousIndexMarkButton.NormalImageList = null;
            this.previousIndexMarkButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.previousIndexMarkButton.Status = ImageButton.ImageStatus.None;
            this.previousIndexMarkButton.TabIndex = 0;
            this.previousIndexMarkButton.TabStop = false;
            this.previousIndexMarkButton.TBarMode = false;
            // 
            // startButton
            // 
            this.startButton.ActiveImageList = null;
            this.startButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.ButtonImageActive = null;
            this.startButton.ButtonImageDisable = null;
            this.startButton.ButtonImageDown = null;
            this.startButton.ButtonImageDownActive = null;
            this.startButton.ButtonImageHover = null;
            this.startButton.ButtonImageHoverActive = null;
            this.startButton.ButtonImageNormal = null;
            this.startButton.ButtonImageNormalActive = null;
            this.startButton.ButtonPushed = false;
            this.startButton.DisableImageList = null;
            this.startButton.DownImageActiveList = null;
            this.startButton.DownImageList = null;
            this.startButton.EnabledSpaceKey = false;
            this.startButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startButton.HoverImageActiveList = null;
            this.startButton.HoverImageList = null;
            this.startButton.Image = null;
            this.startButton.ImageLayout = ImageButton.ImageButtonLayout.Center;
            this.startButton.ImageVisible = true;
            this.startButton.Index = 0;
            this.startButton.Location = new System.Drawing.Point(198, 59);
            this.startButton.Margin = new System.Windows.Forms.Padding(0);
            this.startButton.Name = "startButton";
            this.startButton.NormalImageActiveList = null;
            this.startButton.NormalImageList = null;
            this.startButton.Size = new System.Drawing.Size(24, 36);
            this.startButton.Status = ImageButton.ImageStatus.None;
            this.startButton.TabIndex = 0;
            this.startButton.TabStop = false;
            this.startButton.TBarMode = false;
            // 
            // separator2
            // 
            this.separator2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.separator2.Location = new System.Drawing.Point(193, 57);
            this.separator2.Margin = new System.Windows.Forms.Padding(0);
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(1, 39);
            this.separator2.TabIndex = 36;
            this.separator2.TabStop = false;
            // 
            // stopButton
            // 
            this.stopButton.ActiveImageList = null;
            this.stopButton.BackColor = System.Drawing.Color.Transparent;
            this.stopButton.ButtonImageActive = null;
            this.stopButton.ButtonImageDisable = null;
            this.stopButton.ButtonImageDown = null;
            this.stopButton.ButtonImageDownActive = null;
            this.stopButton.ButtonImageHover = null;
            this.stopButton.ButtonImageHoverActive = null;
            this.stopButton.ButtonImageNormal = null;
            this.stopButton.ButtonImageNormalActive = null;
            this.stopButton.ButtonPushed = false;
            this.stopButton.DisableImageList = null;
            this.stopButton.DownImageActiveList = null;
            this.stopButton.DownImageList = null;
            this.stopButton.EnabledSpaceKey = false;
            this.stopButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopButton.HoverImageActiveList = null;
            this.stopButton.HoverImageList = null;
            this.stopButton.Image = null;
            this.stopButton.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.stopButton.ImageVisible = true;
            this.stopButton.Index = 0;
            this.stopButton.Location = new System.Drawing.Point(480, 61);
            this.stopButton.Name = "stopButton";
            this.stopButton.NormalImageActiveList = null;
            this.stopButton.NormalImageList = null;
            this.stopButton.Size = new System.Drawing.Size(55, 22);
            this.stopButton.Status = ImageButton.ImageStatus.None;
            this.stopButton.TabIndex = 0;
            this.stopButton.TabStop = false;
            this.stopButton.TBarMode = false;
            // 
            // instCommentButton
            // 
            this.instCommentButton.ActiveImageList = null;
            this.instCommentButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.instCommentButton.BackColor = System.Drawing.Color.Transparent;
            this.instCommentButton.ButtonImageActive = null;
            this.instCommentButton.ButtonImageDisable = null;
            this.instCommentButton.ButtonImageDown = null;
            this.instCommentButton.ButtonImageDownActive = null;
            this.instCommentButton.ButtonImageHover = null;
            this.instCommentButton.ButtonImageHoverActive = null;
            this.instCommentButton.ButtonImageNormal = null;
            this.instCommentButton.ButtonImageNormalActive = null;
            this.instCommentButton.ButtonPushed = false;
            this.instCommentButton.DisableImageList = this._imglstInstCommentDisable;
            this.instCommentButton.DownImageActiveList = this._imglstInstCommentDownActive;
            this.instCommentButton.DownImageList = this._imglstInstCommentDown;
            this.instCommentButton.EnabledImageList = true;
            this.instCommentButton.EnabledSpaceKey = false;
            this.instCommentButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.instCommentButton.HoverImageActiveList = this._imglstInstCommentOverActive;
            this.instCommentButton.HoverImageList = this._imglstInstCommentOver;
            this.instCommentButton.Image = ((System.Drawing.Image)(resources.GetObject("instCommentButton.Image")));
            this.instCommentButton.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.instCommentButton.ImageVisible = true;
            this.instCommentButton.Index = 0;
            this.instCommentButton.Location = new System.Drawing.Point(90, 96);
            this.instCommentButton.Margin = new System.Windows.Forms.Padding(0);
            this.instCommentButton.Name = "instCommentButton";
            this.instCommentButton.NormalImageActiveList = this._imglstInstCommentNormalActive;
            this.instCommentButton.NormalImageList = this._imglstInstCommentNormal;
            this.instCommentButton.Size = new System.Drawing.Size(cNORMAL_BTN_SIZE, 36);
            this.instCommentButton.Status = ImageButton.ImageStatus.None;
            this.instCommentButton.TabIndex = 0;
            this.instCommentButton.TabStop = false;
            this.instCommentButton.TBarMode = false;
            this.instCommentButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.instCommentButton_MouseUp);
            // 
            // ControlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.tblLayoutPanelDubleBuff);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.instCommentButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(cTBL_LAYOUT_PRE_MAXSIZE, 200);
            this.MinimumSize = new System.Drawing.Size(850, 130);
            this.Name = "ControlPanel";
            this.Size = new System.Drawing.Size(950, 136);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlPanel_Paint);
            this.Resize += new System.EventHandler(this.ControlPanel_Resize);
            this.tblLayoutPanelDubleBuff.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separator4)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separator3)).EndInit();
            this.indipanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separator2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        System.Windows.Forms.ImageList _imglstPBInstCommentDisable;
        System.Windows.Forms.ImageList _imglstPBInstCommentDownActive;
        System.Windows.Forms.ImageList _imglstPBInstCommentDown;
        System.Windows.Forms.ImageList _imglstPBInstCommentOverActive;
        System.Windows.Forms.ImageList _imglstPBInstCommentOver;
        System.Windows.Forms.ImageList _imglstPBInstCommentNormalActive;
        System.Windows.Forms.ImageList _imglstPBInstCommentNormal;
        System.Windows.Forms.ImageList _imglstStatusDownActive;
        System.Windows.Forms.ImageList _imglstStatusDown;
        System.Windows.Forms.ImageList _imglstStatusOverActive;
        System.Windows.Forms.ImageList _imglstStatusOver;
        System.Windows.Forms.ImageList _imglstStatusNormalActive;
        System.Windows.Forms.ImageList _imglstStatusNormal;
        System.Windows.Forms.ImageList _imglstToolDownActive;
        System.Windows.Forms.ImageList _imglstToolDown;
        System.Windows.Forms.ImageList _imglstToolOverActive;
        System.Windows.Forms.ImageList _imglstToolOver;
        System.Windows.Forms.ImageList _imglstToolNormalActive;
        System.Windows.Forms.ImageList _imglstToolNormal;
        System.Windows.Forms.ImageList _imglstMicDisable;
        System.Windows.Forms.ImageList _imglstMicDownActive;
        System.Windows.Forms.ImageList _imglstMicDown;
        System.Windows.Forms.ImageList _imglstMicOverActive;
        System.Windows.Forms.ImageList _imglstMicOver;
        System.Windows.Forms.ImageList _imglstMicNormalActive;
        System.Windows.Forms.ImageList _imglstMicNormal;
        System.Windows.Forms.ImageList _imglstInsertOverDisable;
        System.Windows.Forms.ImageList _imglstInsertOverDownActive;
        System.Windows.Forms.ImageList _imglstInsertOverDown;
        System.Windows.Forms.ImageList _imglstInsertOverOverActive;
        System.Windows.Forms.ImageList _imglstInsertOverOver;
        System.Windows.Forms.ImageList _imglstInsertOverNormalActive;
        System.Windows.Forms.ImageList _imglstInsertOverNormal;
        System.Windows.Forms.ImageList _imglstInfoDisable;
        System.Windows.Forms.ImageList _imglstInfoDownActive;
        System.Windows.Forms.ImageList _imglstInfoDown;
        System.Windows.Forms.ImageList _imglstInfoOverActive;
        System.Windows.Forms.ImageList _imglstInfoOver;
        System.Windows.Forms.ImageList _imglstInfoNormalActive;
        System.Windows.Forms.ImageList _imglstInfoNormal;
        System.Windows.Forms.ImageList _imglstInstCommentDisable;
        System.Windows.Forms.ImageList _imglstInstCommentDownActive;
        System.Windows.Forms.ImageList _imglstInstCommentDown;
        System.Windows.Forms.ImageList _imglstInstCommentOverActive;
        System.Windows.Forms.ImageList _imglstInstCommentOver;
        System.Windows.Forms.ImageList _imglstInstCommentNormalActive;
        System.Windows.Forms.ImageList _imglstInstCommentNormal;
        System.Windows.Forms.ImageList _imglstPriorityDisable;
        System.Windows.Forms.ImageList _imglstPriorityDownActive;
        System.Windows.Forms.ImageList _imglstPriorityDown;
        System.Windows.Forms.ImageList _imglstPriorityOverActive;
        System.Windows.Forms.ImageList _imglstPriorityOver;
        System.Windows.Forms.ImageList _imglstPriorityNormalActive;
        System.Windows.Forms.ImageList _imglstPriorityNormal;
        System.Windows.Forms.ImageList _imglstRecodeDisable;
        System.Windows.Forms.ImageList _imglstRecodeDown;
        System.Windows.Forms.ImageList _imglstRecodeNormal;
        System.Windows.Forms.ImageList _imglstRecodeOver;
        System.Windows.Forms.ImageList _lmglstPlayDisable;
        System.Windows.Forms.ImageList _lmglstPlayDown;
        System.Windows.Forms.ImageList _lmglstPlayNormal;
        System.Windows.Forms.ImageList _lmglstPlayOver;
        System.Windows.Forms.ImageList _imglstMicDisableActive;
        System.Windows.Forms.ImageList _imglstInsertOverDisableActive;
        System.Windows.Forms.ImageList _imglstPriorityDisableActive;
        System.Windows.Forms.ImageList _imglstInstCommentDisableActive;
        System.Windows.Forms.ImageList _imglstInfoDisableActive;
        System.Windows.Forms.ImageList _imglstPBInstCommentDisableActive;
        System.Windows.Forms.ImageList _imglstRecodeDisableActive;
        System.Windows.Forms.ImageList _imglstRecodeDownActive;
        System.Windows.Forms.ImageList _imglstRecodeNormalActive;
        System.Windows.Forms.ImageList _imglstRecodeOverActive;
        System.Windows.Forms.ImageList _lmglstPlayDisableActive;
        System.Windows.Forms.ImageList _lmglstPlayDownActive;
        System.Windows.Forms.ImageList _lmglstPlayNormalActive;
        System.Windows.Forms.ImageList _lmglstPlayOverActive;
        private System.Windows.Forms.Timer diffTimer;
        private TableLayoutPanelDubleBuffer tblLayoutPanelDubleBuff;
        private PanelDoubleBuffer indipanel;
        private TimeScale timeScale;
        private TimeDomainSlider timeDomainSlider;
        private Indicator indicator;
        private TimeDomain timeDomain;
        private VolumeMeter volumeMeter;
        private OpeCommonGUI.PositionLength positionLength;
        private Volume volume;
        private ImageButton recordButton;
        private ImageButton previousIndexMarkButton;
        private ImageButton startButton;
        private ImageButton micButton;
        private ImageButton insertOverButton;
        private Tone tone;
        private Speed speed;
        private Noise noise;
        private ImageButton settingButton;
        private ImageButton userCustomizeButton;
        private ImageButton endButton;
        private ImageButton nextIndexMarkButton;
        private ImageButton transciribeBarButton;
        private System.Windows.Forms.PictureBox separator1;
        private System.Windows.Forms.PictureBox separator2;
        private System.Windows.Forms.PictureBox separator3;
        private System.Windows.Forms.PictureBox separator4;
        private ImageButton priorityButton;
        private ImageButton instCommentButton;
        private ImageButton PBInstCommentButton;
        private ImageButton infoButton;
        private ImageButton recodeVerbalButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button pendingButton;
        private System.Windows.Forms.Button finifshedButton;
        private ImageButton statusButton;
        private ImageButton toolButton;
        private ImageButton playButton;
        private ImageButton rewindButton;
        private ImageButton fastForwardButton;
        private ImageButton stopButton;
    }
}
