using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 経過時間・残り時間またはダウンロード率を表示するカウンターコントロールです。
    /// </summary>
    public class PositionLengthMinimum :
        System.Windows.Forms.UserControl, ICustomizeForTBar
    {
        private System.Drawing.Image _imgHiLightBackground;
        private bool _blnEnabledInstructionComment;
        private int _intLength;
        private int _intPosition;
        private string _strPosition;
        private SolidBrush _brhNormal;
        private SolidBrush _brhHiLight;
        private Font _fntLength;
        private bool _blnDisplayLength;
        private Font[] _fonts;

        private CounterType cntType;
        private CounterType preCntType;

        private bool tbarMode;
        private bool _downloadMode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList _imgInstructionHoverList;
        private System.Windows.Forms.ImageList _imgInstructionNormalList;

        protected enum CounterType
        {
            Type1,
            Type2,
            Type3,
            Type4
        }

        #region プロパティ

        /// <summary>
        /// Instruction Commentを有効にするかを取得・設定します。
        /// </summary>
        [
        System.ComponentModel.Category("表示"),
        System.ComponentModel.Description("Instruction Commentを有効にするかを表します。")
        ]
        public bool EnabledInstructionComment
        {
            get { return _blnEnabledInstructionComment; }
            set
            {
                _blnEnabledInstructionComment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 再生時間を取得・設定します。
        /// </summary>
        [
        System.ComponentModel.Category("時間"),
        System.ComponentModel.Description("再生時間（秒）を表します。")
        ]
        public int Length
        {
            get { return _intLength; }
            set { _intLength = value; }
        }

        /// <summary>
        /// 経過時間を取得・設定します。
        /// この時間を参照して表示用の文字列表現が
        /// 内部で設定されます。
        /// </summary>
        [
        System.ComponentModel.Category("時間"),
        System.ComponentModel.Description("経過時間（秒）を表します。")
        ]
        public int Position
        {
            get { return _intPosition; }
            set
            {
                _intPosition = value;
                ConvertTimeToString();
                Invalidate();
            }
        }
        /// <summary>
        /// 表示する値が残り時間か再生時間か
        /// </summary>
        public bool DisplayLengthInsteadOfRemaning
        {
            get
            {
                return _blnDisplayLength;
            }
            set
            {
                _blnDisplayLength = value;
                ConvertTimeToString();
                Invalidate();
            }
        }
        #endregion
        public bool TBarMode
        {
            get { return tbarMode; }
            set { tbarMode = value; }
        }

        public int DownLoadParcent
        {
            private get
            {
                return _intPosition;
            }
            set
            {
                _intPosition = value;
                DownLoadParcentToString();
                Invalidate();
            }
        }

        /// <summary>
        /// カウンター表示用フォントサイズ
        /// </summary>
        float[] _fontSizes = new float[]{
            3f, 3.5f, 4f, 4.5f, 5f, 5.5f, 6f, 6.5f, 7f, 7.5f,
            8f, 8.5f, 9f, 9.5f,10f, 10.5f, 11f, 11.5f, 12f, 12.5f,
            13f, 13.5f,14f, 14.5f, 15f, 15.5f, 16f, 16.5f, 17f, 17.5f,
            18f, 18.5f, 19f, 19.5f, 20f, 20.5f, 21f, 21.5f, 22f, 22.5f,
            23f, 23.5f,24f, 24.5f, 25f, 25.5f, 26f, 26.5f, 27f, 27.5f,
            28f, 28.5f, 29f, 29.5f, 30f, 30.5f, 31f, 31.5f, 32f, 32.5f,
            33f, 33.5f,34f, 34.5f, 35f, 35.5f, 36f, 36.5f, 37f, 37.5f
        };
        public PositionLengthMinimum()
        {
            InitializeComponent();

#if true

            this.BackgroundImage = Accessor.GetImage("CounterBackPanel");
            _imgHiLightBackground = Accessor.GetImage("Inst_Com_Hi_lightArea");
            _brhNormal = new SolidBrush(Color.FromArgb(52, 112, 255));
            _brhHiLight = new SolidBrush(Color.FromArgb(52, 112, 255));

            EnabledInstructionComment = false;
            Length = 0;
            Position = 0;

            // Font表示が綺麗にならないので変更
            _fntLength = new Font("Segoe UI", 14,
                   FontStyle.Regular, GraphicsUnit.Pixel);

            // 文字列が大きいときに正しく表示されへん時があるから全部のサイズのフォントを事前に作っとく
            _fonts = new Font[_fontSizes.Length];
            Font tmpFont = _fntLength;
            for (int i = 0; i < _fontSizes.Length; i++)
            {
                Font f = new Font(tmpFont.FontFamily, _fontSizes[i], tmpFont.Style);
                _fonts[i] = f;
            }
            ChangeCounterFont();
            cntType = CounterType.Type1;
            preCntType = CounterType.Type1;
#endif
        }

        /// <summary>
        /// 経過時間(ミリ秒)を時間表現の文字列に変換し
        /// TimeSpanの文字列表現を内部で保持する
        /// </summary>
        private void ConvertTimeToString()
        {
            //残り時間か経過時間かを判定
            int intTmp = (_blnDisplayLength) ? _intPosition / 1000 : (_intLength - _intPosition) / 1000;

            if (intTmp >= 360000) { throw new Exception(); }
            TimeSpan time = new TimeSpan(0, 0, intTmp);

            int hour = 24 * time.Days + time.Hours;
            int min = time.Minutes;
            int sec = time.Seconds;

            cntType = GetCounterType(intTmp);
            _strPosition = GetCounterString(cntType, hour, min, sec);
        }

        private CounterType GetCounterType(int timeCount)
        {
            CounterType type = CounterType.Type1;
            if (timeCount < 3600) // ~59:59
            {
                type = CounterType.Type1;
            }
            else if (timeCount >= 3600 && timeCount < (10 * 3600)) // 1:00:00~9:59:59
            {
                type = CounterType.Type2;
            }
            else //10* 3600から100:00:00
            {
                type = CounterType.Type3;
            }
            return type;
        }

        private string GetCounterString(CounterType type, int hour, int min, int sec)
        {
            string str;

            switch (type)
            {
                case CounterType.Type1:		// mm:ss
                    str = string.Format("{0:00}:{1:00}", min, sec);
                    break;
                case CounterType.Type2:		// h:mm:ss
                    str = string.Format("{0:0}:{1:00}:{2:00}", hour, min, sec);
                    break;
                case CounterType.Type3:		// hh:mm:ss
                    str = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
                    break;
                default:                    // hh:mm:ss
                    str = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
                    break;
            }
            return str;
        }
        /// <summary>
        /// 指定したコントロールの大きさに合うように、
        /// 文字列表示用フォントを変更する
        /// </summary>
        private void ChangeCounterFont()
        {
            _fntLength = _fonts[0];

            int width = this.Size.Width;
            int height = this.Size.Height;

            for (int i = 0; i < _fonts.Length; i++)
            {
                SizeF maxSize = TextRenderer.MeasureText(_strPosition, _fonts[i]);
                if (maxSize.Width > width || maxSize.Height > height)
                {
                    break;
                }
                _fntLength = _fonts[i];
            }
        }
        public void ChangeInstructionBackImage(bool is200percent)
        {
            if (is200percent)
            {
                this.BackgroundImage = Accessor.GetImage("CounterBackPanel_200percent");
                _imgHiLightBackground = Accessor.GetImage("Inst_Com_Hi_lightArea_200percent");
            }
            else
            {
                this.BackgroundImage = Accessor.GetImage("CounterBackPanel");
                _imgHiLightBackground = Accessor.GetImage("Inst_Com_Hi_lightArea");
            }
        }
        private void DownLoadParcentToString()
        {
            _strPosition = string.Format("{0}%", _intPosition);
            ChangeCounterFont();
        }

        #region イベントハンドラ

        private void PositionLengthMinimum_Paint(object sender, PaintEventArgs e)
        {
            
            if (cntType != preCntType)
            {
                ChangeCounterFont();
                preCntType = cntType;
            }
            
            // 文字を描画する座標の計算
            SizeF sizeFull = e.Graphics.MeasureString(_strPosition, _fntLength);
            int cpx = (int)((this.Size.Width / 2) - (sizeFull.Width / 2.0));
            int cpy = (int)((this.Size.Height / 2) - (sizeFull.Height / 2.0));
            int _x = 0;
            int _y = 0;

            if (EnabledInstructionComment)
            {
                e.Graphics.DrawImage(BackgroundImage, _x, _y, Width, Height);
                e.Graphics.DrawImage(_imgHiLightBackground, _x, _y, Width, Height);
                e.Graphics.DrawString(_strPosition, _fntLength, _brhHiLight, cpx, cpy);
            }
            else
            {
                // インフォメーションが出ていない時はtrnasparencolorが透過したバックを表示する
                // 背景が透過している外部コントロールを重ねた時表示がおかしい
                // BackColorをtransparentにしたまま表示をすれば解決するが
                // TBarコントロールとの兼ね合いで色をつけないと表示できない
                // こっちの方がまだマシかと思ったので
                this.BackColor = Color.Transparent;
                e.Graphics.DrawImage(BackgroundImage, _x, _y, Width, Height);
                e.Graphics.DrawString(_strPosition, _fntLength, _brhNormal, cpx, cpy);
            }
        }

        private void PositionLengthMinimum_Resize(object sender, EventArgs e)
        {
            // Mono scales the control as InitializeComponent resumes its layout, before the fonts are made.
            if (_fonts == null)
            {
                return;
            }
            //リサイズされたらサイズにあわせて大きくする
            ChangeCounterFont();
        }
        #endregion
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionLengthMinimum));
            this._imgInstructionNormalList = new System.Windows.Forms.ImageList(this.components);
            this._imgInstructionHoverList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // _imgInstructionNormalList
            // 
            this._imgInstructionNormalList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgInstructionNormalList.ImageStream")));
            this._imgInstructionNormalList.TransparentColor = System.Drawing.Color.Transparent;
            this._imgInstructionNormalList.Images.SetKeyName(0, "Inst_Com_Off.png");
            this._imgInstructionNormalList.Images.SetKeyName(1, "Inst_Com_On.png");
            // 
            // _imgInstructionHoverList
            // 
            this._imgInstructionHoverList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgInstructionHoverList.ImageStream")));
            this._imgInstructionHoverList.TransparentColor = System.Drawing.Color.Transparent;
            this._imgInstructionHoverList.Images.SetKeyName(0, "Inst_Com_Off_Ov.png");
            this._imgInstructionHoverList.Images.SetKeyName(1, "Inst_Com_On_Ov.png");
            // 
            // PositionLengthMinimum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(154, 62);
            this.MinimumSize = new System.Drawing.Size(77, 31);
            this.Name = "PositionLengthMinimum";
            this.Size = new System.Drawing.Size(77, 31);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PositionLengthMinimum_Paint);
            this.Resize += new System.EventHandler(this.PositionLengthMinimum_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
