/*
 * Keeps a recording's verbal comment ranges and index marks in time units and turns them into
 * pixel offsets across IndicatorWidth for the current time scale. Every add, delete or clear call
 * and every scale change ends in SetVerbal, which rebuilds the display lists from position, length
 * and the scale's visible window. SetTimeScale turns the current position into a page number and a
 * slider width. CalcNowTime works the other way, turning the slider width back into a position.
 * Both share position, length, _enumScale, _intPage and _uintSliderWidth, so the page and slider
 * width from SetTimeScale must be current before CalcNowTime reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DSS.DssFormat;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// アプリ側でInvokeされて使われるクラス
    /// </summary>
    public class IndicateCalculator : ScaleBase
    {
        /// <summary>
        /// キーマーク
        /// </summary>
        public List<float> IndexMarks
        {
            // Returns the stored list itself, not a copy.
            get { return _fltIndexMarks; }
        }

        /// <summary>
        /// 開始コメントの間隔
        /// </summary>
        private List<float> _fltVerbalStartComments;
        /// <summary>
        /// 終了コメントの間隔
        /// </summary>
        private List<float> _fltVerbalEndComments;
        /// <summary>
        /// キーマークの表示位置
        /// </summary>
        protected List<float> _fltIndexMarksDisp = new List<float>();
        /// <summary>
        /// キーマークのリスト。シーク位置
        /// </summary>
        protected List<float> _fltIndexMarks = new List<float>();
        /// <summary>
        /// 解説コメントのリスト
        /// </summary>
        protected List<DssVerbalComment> _stVerbalComments;

        /// <summary>
        /// The getter returns a new array on each call; the setter replaces the contents of the
        /// existing list, and a null value makes AddRange throw.
        /// </summary>
        public DssVerbalComment[] VerbalComments
        {
            get { return _stVerbalComments.ToArray(); }
            set 
            {
                _stVerbalComments.Clear();
                _stVerbalComments.AddRange(value);
            }
        }

        /// <summary>
        /// インジゲータの幅。Appが決める
        /// </summary>
        public int IndicatorWidth { get; set; }

        /// <summary>
        /// 何ページ目。1 origin。
        /// </summary>
        protected int _intPage;

        /// <summary>
        /// Slider width in pixels, written by SetTimeScale and CalcNowTime and read back by
        /// CalcNowTime to recover the position.
        /// </summary>
        protected uint _uintSliderWidth;

        public IndicateCalculator()
        {
            InitializeComponent();
            position = 1;
            // length = 1にしているのは最初に上位レイヤーから、(AddVerbalComment)がload -> unloadをやる場合ゼロで割られてしまうので
            length = 1;
            // Full is the starting scale until the application calls SetTimeScale.
            _enumScale = TimeDomain.enumScale.Full;
            _fltVerbalStartComments = new List<float>();
            _fltVerbalEndComments = new List<float>();
            _stVerbalComments = new List<DssVerbalComment>();
        }

        /// <summary>
        /// 解説コメントを画面に追加
        /// </summary>
        /// <param name="startComment"></param>
        /// <param name="endComment"></param>
        public void AddVarbalComment(int startComment, int endComment)
        {
            // The comment is appended after any existing ones, with no check for order, overlap or
            // a start after the end, and the display lists are rebuilt at once.
            DssVerbalComment stComment = new DssVerbalComment(startComment, endComment);
            _stVerbalComments.Add(stComment);
            SetVerbal(_enumScale);
        }
        /// <summary>
        /// 解説コメントを画面から削除
        /// </summary>
        /// <param name="nIndex">index</param>
        public void DeleteVarbalComment(int nIndex)
        {
            // An index past the end is ignored; a negative index reaches RemoveAt, which throws
            // ArgumentOutOfRangeException.
            if (_stVerbalComments.Count <= nIndex)
            {
                return;
            }
            _stVerbalComments.RemoveAt(nIndex);
            SetVerbal(_enumScale);
        }
        /// <summary>
        /// 解説コメントをすべて削除
        /// </summary>
        public void ClearVarbalComment()
        {
            _stVerbalComments.Clear();
            SetVerbal(_enumScale);
        }

        /// <summary>
        /// キーマークを追加
        /// </summary>
        /// <param name="pos">ポジション</param>
        public void AddIndexMark(float pos)
        {
            // Marks are kept in insertion order and duplicates are allowed.
            _fltIndexMarks.Add(pos);
            SetVerbal(_enumScale);
        }

        /// <summary>
        /// キーマークを削除
        /// </summary>
        /// <param name="nIndex">index</param>
        public void DeleteIndexMark(int nIndex)
        {
            // Same bounds rule as DeleteVarbalComment.
            if (_fltIndexMarks.Count <= nIndex)
            {
                return;
            }
            _fltIndexMarks.RemoveAt(nIndex);
            SetVerbal(_enumScale);
        }

        /// <summary>
        /// キーマークをすべて削除
        /// </summary>
        public void ClearIndexMark()
        {
            _fltIndexMarks.Clear();
            SetVerbal(_enumScale);
        }

        /// <summary>
        /// アプリ側でTimeScaleが変わったときに呼ばれる関数
        /// </summary>
        /// <param name="scale"></param>
        public override void SetTimeScale(TimeDomain.enumScale scale)
        {
            _enumScale = scale;
            float fltPagePercent = 0f;              // ページ上のスライド位置

            switch (scale)
            {
                // Here a page is 60 position units; for position 130 the page percent is (130 %
                // 60) / 60 = 10/60 ≈ 0.167 and the page is (int)(130 / 60) + 1 = 3.
                case TimeDomain.enumScale.Minitus1:
                    // ページ上のスライド位置を計算
                    fltPagePercent = (float)position % 60 / 60;
                    // どのページか
                    _intPage = (int)((float)position / 60) + 1;
                    SetVerbal(scale);
                    break;
                case TimeDomain.enumScale.Minitus10:
                    fltPagePercent = (float)position % 600 / 600;
                    _intPage = (int)((float)position / 600) + 1;
                    SetVerbal(scale);
                    break;
                case TimeDomain.enumScale.Minitus30:
                    fltPagePercent = (float)position % 1800 / 1800;
                    _intPage = (int)((float)position / 1800) + 1;
                    SetVerbal(scale);
                    break;
                case TimeDomain.enumScale.Minitus60:
                    fltPagePercent = (float)position % 3600 / 3600;
                    _intPage = (int)((float)position / 3600) + 1;
                    SetVerbal(scale);
                    break;
                // Full scale treats the whole recording as one page: for position 50 and length
                // 200 the percent is 0.25. _intPage is fixed at 2, and the Full branch of
                // CalcNowTime does not read it.
                case TimeDomain.enumScale.Full:
                    fltPagePercent = ((float)position / (float)length);
                    _intPage = 2;
                    SetVerbal(scale);
                    break;
            }

            // With IndicatorWidth 400 and a percent of 0.25, the slider width becomes 100 pixels.
            if (scale == TimeDomain.enumScale.Full)
            {
                // スライダーの幅を再計算する。フルのときは１ページ分
                _uintSliderWidth = (uint)(IndicatorWidth * fltPagePercent);
            }
            else if (position != length)
            {
                // Near either end the visible window is pinned to the start or the end, so the
                // slider moves within it; in between, the window is centered on the position,
                // which puts the slider at half width. SetVerbal and CalcNowTime use the same two
                // boundary tests, so all three must stay in step.
                if ((float)Position <= (int)scale / 2f || (float)length - (int)scale / 2f <= (float)Position)
                {
                    // ページの前後ポジション
                    _uintSliderWidth = (uint)(IndicatorWidth * fltPagePercent);
                }
                else
                {
                    // 中間ポジション
                    _uintSliderWidth = (uint)IndicatorWidth / (uint)2;
                }
            }
            else
            {
                // Exactly at the end the slider fills the whole width, which CalcNowTime
                // recognizes as the end state.
                _uintSliderWidth = (uint)IndicatorWidth;
            }

            Invalidate();
        }

        /// <summary>
        /// 現在時刻を求める
        /// </summary>
        protected void CalcNowTime()
        {
            float fltPagePercent = 0f;              // ページ上のスライド位置

            // The position is left unchanged only when it sits at the end and the slider is still
            // at full width; any other slider width is converted back into a position.
            if (position != length || _uintSliderWidth != IndicatorWidth)
            {
                // スライダーの位置から現ポジションを求める
                fltPagePercent = (float)_uintSliderWidth / IndicatorWidth;
            }
            else
            {
                _uintSliderWidth = (uint)IndicatorWidth;
                // 終端ではポジションをそのまま保つ
                SetVerbal(_enumScale);
                return;
            }

            // 中間ポジションでは表示領域が現ポジションを中心とする
            if (_enumScale != TimeDomain.enumScale.Full
                && (int)_enumScale / 2f < (float)position && (float)position < (float)length - (int)_enumScale / 2f)
            {
                // The window is centered on the position, so the slider's distance from half width
                // shifts it: with (int)_enumScale equal to 600 and the slider at 0.75 of the
                // width, the position moves forward by 0.25 × 600 = 150.
                position = (uint)((float)position + (fltPagePercent - 0.5f) * (int)_enumScale);
                SetVerbal(_enumScale);
                return;
            }

            // 現在ポジションを求める
            switch (_enumScale)
            {
                case TimeDomain.enumScale.Minitus1:
                    // This reverses SetTimeScale: page 3 with the slider at 0.5 gives ((3 − 1) +
                    // 0.5) × 60 = 150.
                    position = (uint)(((float)(_intPage - 1) + fltPagePercent) * 60);
                    SetVerbal(_enumScale);
                    break;
                case TimeDomain.enumScale.Minitus10:
                    position = (uint)(((float)(_intPage - 1) + fltPagePercent) * 600);
                    SetVerbal(_enumScale);
                    break;
                case TimeDomain.enumScale.Minitus30:
                    position = (uint)(((float)(_intPage - 1) + fltPagePercent) * 1800);
                    SetVerbal(_enumScale);
                    break;
                case TimeDomain.enumScale.Minitus60:
                    position = (uint)(((float)(_intPage - 1) + fltPagePercent) * 3600);
                    SetVerbal(_enumScale);
                    break;
                case TimeDomain.enumScale.Full:
                    // With length 200 and the slider at 0.25 of the width, the position becomes
                    // 50.
                    position = (uint)((float)length * fltPagePercent);
                    SetVerbal(_enumScale);
                    break;
            }
        }

        /// <summary>
        /// 解説コメントとキーマークを再計算
        /// </summary>
        private void SetVerbal(TimeDomain.enumScale scale)
        {
            // Both (float)scale and (int)scale serve as the width of the visible window in
            // position units.
            float setminscal = (float)scale;       // 表示領域の幅
            float fvtime, lvtime;
            // Each start entry is a pixel offset from the left edge, and the matching end entry is
            // a pixel width, not an end offset. In Full scale, with width 400 and length 200, a
            // comment from 50 to 100 becomes offset 100 and width 100.
            _fltVerbalStartComments.Clear();     // コメント開始時刻の差異を格納
            _fltVerbalEndComments.Clear();       // コメント終了時刻の差異を格納
            _fltIndexMarksDisp.Clear();         // キーマークリストの初期化

            // 現在時刻が表示領域の最小値/2より小さいもしくは、  全体の秒数 - 表示領域の最小値/2
            // (ようはスクロールバーが真ん中にないときってこと)
            if (((float)Position <= (int)scale / 2f)
                || ((float)length - (int)scale / 2f <= (float)Position))
            {
                // At the start the window runs from 0 to scale, and at the end from length − scale
                // to length; lvtime is always the left edge and fvtime the right edge.
                if ((float)Position <= (int)scale / 2f)
                {
                    fvtime = (int)scale;
                    lvtime = 0;
                }
                else
                {
                    fvtime = (float)length;
                    lvtime = (float)length - (int)scale;
                }
            }
            else
            {
                // それ以外は真ん中にスクロールバーがあるとき。
                fvtime = (float)Position + setminscal / 2;
                // For example, position 1000 with a scale value of 600 gives a window from 700 to
                // 1300.
                lvtime = (float)Position - setminscal / 2;
            }

            // フルスケール時の処理
            if (scale == TimeDomain.enumScale.Full)
            {
                // 解説コメントのリスト分回す
                for (int i = 0; i <= _stVerbalComments.Count - 1; i++)
                {
                    // startcommentがコメント開始時刻、全体でどのくらいの位置にあるかの パーセント × 全体の幅
                    _fltVerbalStartComments.Add((float)IndicatorWidth * ((float)_stVerbalComments[i].StartTime / (float)length));
                    // endcommentsがコメント終了時刻、
                    _fltVerbalEndComments.Add((float)IndicatorWidth * ((float)_stVerbalComments[i].EndTime / (float)length)
                        - _fltVerbalStartComments[i]);
                }
                // キーマークリストを回す
                for (int i = 0; i <= _fltIndexMarks.Count - 1; i++)
                {
                    // キーマークが全体でどのくらいの位置にあるかの パーセント × 全体の幅をキーマークの表示位置のリストに入れる
                    _fltIndexMarksDisp.Add((float)IndicatorWidth * (_fltIndexMarks[i] / (float)length));
                }
            }
            else
            {
                // Outside Full scale the window is half-open, so it includes lvtime but not
                // fvtime. Comments wholly outside it add nothing, so the two pixel lists stay
                // parallel to each other but no longer match _stVerbalComments by index.
                for (int i = 0; i <= _stVerbalComments.Count - 1; i++)
                {
                    // コメント開始時刻が表示領域内にあるとき
                    if ((lvtime <= _stVerbalComments[i].StartTime) && (_stVerbalComments[i].StartTime < fvtime))
                    {
                        if ((lvtime <= _stVerbalComments[i].EndTime) && (_stVerbalComments[i].EndTime < fvtime))
                        {
                            // 開始時刻も終了時刻も表示領域内
                            // 通例通りバーをつくる
                            _fltVerbalStartComments.Add((float)IndicatorWidth * 
                                ((_stVerbalComments[i].StartTime - lvtime) / (float)setminscal));
                            // Width 400, a scale value of 600 and lvtime 700 turn a comment from
                            // 760 to 910 into offset (60 / 600) × 400 = 40 and width (150 / 600) ×
                            // 400 = 100.
                            _fltVerbalEndComments.Add((float)IndicatorWidth * ((_stVerbalComments[i].EndTime - lvtime
                                - (_stVerbalComments[i].StartTime - lvtime)) / (float)setminscal));
                        }
                        else
                        {
                            // 終了時刻が表示領域外のとき、
                            // _fltVerbalEndCommentsに表示する長さをIndicatorの長さ分突っ込む
                            _fltVerbalStartComments.Add((float)IndicatorWidth * 
                                ((_stVerbalComments[i].StartTime - lvtime) / (float)setminscal));
                            // The width is the whole indicator width whatever the offset, so the
                            // bar reaches at least the right edge.
                            _fltVerbalEndComments.Add((float)IndicatorWidth);
                        }
                    }
                    else
                    {
                        if ((lvtime <= _stVerbalComments[i].EndTime) && (_stVerbalComments[i].EndTime < fvtime))
                        {
                            // 終了時刻だけが表示領域内
                            // 開始コメントは0のところに表示させる
                            _fltVerbalStartComments.Add(0);
                            // Because the bar starts at 0, its width equals the end's distance
                            // from the left edge.
                            _fltVerbalEndComments.Add((float)IndicatorWidth * 
                                ((_stVerbalComments[i].EndTime - lvtime) / (float)setminscal));
                        }
                        else if ((lvtime >= _stVerbalComments[i].StartTime) && (fvtime < _stVerbalComments[i].EndTime))
                        {
                            // 開始時刻が表示領域より小さくて、終了時刻が表示領域より大きいとき
                            // 表示領域全体にバーを表示する
                            _fltVerbalStartComments.Add(0);
                            // A comment that starts before lvtime and ends exactly at fvtime
                            // matches neither test here and gets no bar.
                            _fltVerbalEndComments.Add(IndicatorWidth);
                        }
                    }
                }

                for (int i = 0; i <= _fltIndexMarks.Count - 1; i++)
                {
                    // Only marks inside the same half-open window get a display offset, and they
                    // keep their list order.
                    if ((lvtime <= _fltIndexMarks[i]) && (_fltIndexMarks[i] < fvtime))
                    {
                        _fltIndexMarksDisp.Add(
                            (float)IndicatorWidth * ((_fltIndexMarks[i] - lvtime) / (float)setminscal));
                    }
                }
            }
        }


        /// <summary>
        /// Disposes the designer-created components before passing on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IndicatorBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IndicatorBase";
            this.Size = new System.Drawing.Size(176, 127);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
