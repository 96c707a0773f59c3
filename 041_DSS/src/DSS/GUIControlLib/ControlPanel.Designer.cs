using System;
using DSS.GUIResourceLib;
using System.ComponentModel;
using System.Windows.Forms;
namespace DSS.GUIControlLib
{
    public partial class ControlPanel : UserControl, DSS.GUIControlLib.ButtonInterface
    {

        //UserControl никак не переопределяет Dispose(), но в целях чистоты эксперимента добавим сюда перопределение и очистку нужных нам вещей
        protected override void Dispose(bool disposing)
        {
            indicator.DiffXPositionChange -= Indicator_DiffXPositionChange;
            indicator.GuiPositionChange -= Indicator_GUIPositionChanged;
            timeDomainSlider.GuiPositionChange -= Indicator_GUIPositionChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Обрабатывает событие окончания перетаскивания кнпоки вставки/замены.
        /// </summary>
        private void InsertOverButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (insertOverButton.Index == 0)
            {
                insertOverButton.ToolTipText = Glossary.GetStringTrimAccesskey(2090);
            }
            else
            {
                insertOverButton.ToolTipText = Glossary.GetStringTrimAccesskey(2091);
            }
        }


        public event MouseEventHandler VideoConferenceRecordeMouseUp
        {
            add { }
            remove { }
        }
        public event MouseEventHandler VideoConferenceRecordeMouseDown
        {
            add { }
            remove { }
        }
        public event MouseEventHandler VideoConferenceStopMouseUp
        {
            add { }
            remove { }
        }
        public event MouseEventHandler VideoConferenceStopMouseDown
        {
            add { }
            remove { }
        }

    }
}
