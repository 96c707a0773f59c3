/*
 * Adds an editable Enabled switch and its own dialog title to the email submission control, and
 * takes everything else from SubmitForEmail. Setting Enabled stores the flag, raises a
 * property-change notice, then calls the enabled-change hook. CreateObject is overridden so that
 * instances made through it are of this subclass.
 */
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;

using DSS.GUIResourceLib;


namespace DSS.GUIControlLib
{
	/// <summary>
	/// 提交交代到Email增強功能
	/// </summary>
    public class SubmitForEmailAlternative : SubmitForEmail
    {
        #region SubmitFormTable 的 Properties
        [TypeConverter(typeof(BoolConverter))]
        [ResourceDescription(3151)]
        [DefaultValue(false)]
        [ReadOnly(false)]
        [ResourceDisplayName((int)DSS.GUIResourceLib.GlossaryEnum.趙_啟用)]
        public bool Enabled
        {
            get { return _blnEnabled; }
            set
            {
                _blnEnabled = value;
                OnPropertyChanged();
                // The hook gets the new value only after the flag has been stored and the change
                // announced.
                this.OnEnabledChanged(value);
            }
        }
        #endregion

        #region SubmitForEmailAlternative 的 Override Methods
        /// <summary>
        /// 提交交代到Email增強功能物件建構式
        /// </summary>
        public SubmitForEmailAlternative()
        {
            // This runs after the base constructor, so this title replaces any title set there.
            _dialogTitle =  DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.GlossaryEnum.西_提交交代_Email_2);
        }

        protected override SubmitForEmail CreateObject()
        {
            return new SubmitForEmailAlternative();
        }
        #endregion
    }
}
