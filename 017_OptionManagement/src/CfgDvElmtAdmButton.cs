using System;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages Dictate SlideSwitch, RecMode and FunctionButton administrator settings.
    /// </summary>
    public class CfgDvElmtAdmButton : CfgDvElement
    {
        ///<value>The group of Button Customize.</value>
        private const string strButtonCustomizeGroupXPath = "/Element/SlideSwitch/@group";
        ///<value>The flag whether user can Customize Button or not.</value>
        private const string strButtonCustomizeUserXPath = "/Element/SlideSwitch/@fixed";
        ///<value>The SlideButton.</value>
        private const string strSlideButtonXPath = "/Element/SlideSwitch/SlideButtonType";
        ///<value>The Rec mode.</value>
        private const string strRecButtonModeXPath = "/Element/RecMode/RecButtonMode";
        ///<value>The group of Rec.</value>
        private const string strRecButtonModeGroupXPath = "/Element/RecMode/@group";
        ///<value>The flag whether user can Rec or not.</value>
        private const string strRecButtonModeUserXPath = "/Element/RecMode/@fixed";
        ///<value>The group of Function Button.</value>
        private const string strFunctionButtonGroupXPath = "/Element/FunctionButton/@group";
        ///<value>The flag wharther use can customize FunctionButton or not.</value>
        private const string strFunctionButtonUserXPath = "/Element/FunctionButton/@fixed";
        ///<value>The flag wofunction button list for new mode setting string.</value>
        private const string strFunctionButton_NEWXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/NEWMode/Value";
        ///<value>The flag wofunction button list for stop mode setting string.</value>
        private const string strFunctionButton_STOPXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/STOPMode/Value";
        ///<value>The flag wofunction button list for rec mode setting string.</value>
        private const string strFunctionButton_RECXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/RECMode/Value";
        ///<value>The flag wofunction button list for play setting string.</value>
        private const string strFunctionButton_PLAYXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/PLAYMode/Value";
        ///<value>The tagF1 of Function Button.</value>
        private const string strTagF1 = "F1";
        ///<value>The tagF2 of Function Button.</value>
        private const string strTagF2 = "F2";
        ///<value>The tagF3 of Function Button.</value>
        private const string strTagF3 = "F3";
        ///<value>The SlideButton transfer value.</value>
        private const string strSlideButtonTransferValueXPath = "/Element/SlideSwitch/SlideButtonType/@transferValue";
        ///<value>The new mode transfer value.</value>
        private const string strFunctionButton_NEWTransferValueXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/NEWMode/@transferValue";
        ///<value>The stop mode transfer value.</value>
        private const string strFunctionButton_STOPTransferValueXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/STOPMode/@transferValue";
        ///<value>The rec mode transfer value.</value>
        private const string strFunctionButton_RECTransferValueXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/RECMode/@transferValue";
        ///<value>The play mode transfer value.</value>
        private const string strFunctionButton_PLAYTransferValueXPath = "/Element/FunctionButton/FunctionButtonList2/{0}/PLAYMode/@transferValue";
        ///<value>The rec mode transfer value.</value>
        private const string strRecButtonModeTransferValueXPath = "/Element/RecMode/RecButtonMode/@transferValue";


        #region Property
        /// <value>
        /// The property of group of Button Customize.
        /// </value>
        public string strButtonCustomizeGroup
        {
            // Group and fixed flags are kept as raw attribute text, with no conversion to bool or
            // number.
            get { return getValue(strButtonCustomizeGroupXPath); }
            set { setValue(strButtonCustomizeGroupXPath, value); }
        }
        /// <value>
        /// the property of flag whether user use buttonCustomize or not.
        /// </value>
        public string strButtonCustomizeUser
        {
            get { return getValue(strButtonCustomizeUserXPath); }
            set { setValue(strButtonCustomizeUserXPath, value); }
        }
        /// <value>
        /// The property of SlideButton.
        /// </value>
        public uint uiSlideButton
        {
            // The slide switch value is the element's text, while its transfer value sits in an
            // attribute of the same element.
            get { return getUintValue(strSlideButtonXPath); }
            set { setValue(strSlideButtonXPath, value.ToString()); }
        }
        /// <value>
        /// The property of SlideButton transfer value.
        /// </value>
        public uint uiSlideButtonTransferValue
        {
            get { return getUintValue(strSlideButtonTransferValueXPath); }
            set { setValue(strSlideButtonTransferValueXPath, value.ToString()); }
        }
        /// <value>
        /// The property of group of Function Button.
        /// </value>
        public string strFunctionButtonGroup
        {
            get { return getValue(strFunctionButtonGroupXPath); }
            set { setValue(strFunctionButtonGroupXPath, value); }
        }
        /// <value>
        /// the property of flag wharther user can customize FunctionButton or not.
        /// </value>
        public string strFunctionButtonUser
        {
            get { return getValue(strFunctionButtonUserXPath); }
            set { setValue(strFunctionButtonUserXPath, value); }
        }

        /// <summary>
        /// Fills the {0} slot of a function button path with a tag. For example, "F2" gives
        /// ".../FunctionButtonList2/F2/NEWMode/Value".
        /// </summary>
        private uint getUintValue(string path, string part)
        {
            System.Text.StringBuilder strPath = new System.Text.StringBuilder();
            strPath.AppendFormat(path, part);
            return getUintValue(strPath.ToString());
        }
        /// <summary>
        /// Same path substitution as the reader, then the number is stored as its decimal text.
        /// </summary>
        private void setUintValue(string path, string part, uint value)
        {
            System.Text.StringBuilder strPath = new System.Text.StringBuilder();
            strPath.AppendFormat(path, part);
            setValue(strPath.ToString(), value.ToString());
        }

        /// <summary>
        /// Builds a new object from the XML on every call, so changing the returned object does not
        /// change the document until it is assigned back.
        /// </summary>
        private CfgDvFunctionButton GetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn btn)
        {
            CfgDvFunctionButton clsFuncBtn = null;
            string strBtn = String.Empty;

            // Only F1, F2 and F3 set clsFuncBtn; any other enum value leaves it null and the first
            // assignment below throws.
            switch (btn)
            {
                case CfgDvFunctionButton.FuncBtn.F1:
                    clsFuncBtn = new CfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F1);
                    strBtn = strTagF1;
                    break;
                case CfgDvFunctionButton.FuncBtn.F2:
                    clsFuncBtn = new CfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F2);
                    strBtn = strTagF2;
                    break;
                case CfgDvFunctionButton.FuncBtn.F3:
                    clsFuncBtn = new CfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F3);
                    strBtn = strTagF3;
                    break;
            }

            // Each mode has a value and a transferValue attribute, read in matching pairs from the
            // button's own subtree.
            clsFuncBtn.uiNew = this.getUintValue(strFunctionButton_NEWXPath, strBtn);
            clsFuncBtn.uiNewTransferValue = this.getUintValue(strFunctionButton_NEWTransferValueXPath, strBtn);
            clsFuncBtn.uiStop = this.getUintValue(strFunctionButton_STOPXPath, strBtn);
            clsFuncBtn.uiStopTransferValue = this.getUintValue(strFunctionButton_STOPTransferValueXPath, strBtn);
            clsFuncBtn.uiRec = this.getUintValue(strFunctionButton_RECXPath, strBtn);
            clsFuncBtn.uiRecTransferValue = this.getUintValue(strFunctionButton_RECTransferValueXPath, strBtn);
            clsFuncBtn.uiPlay = this.getUintValue(strFunctionButton_PLAYXPath, strBtn);
            clsFuncBtn.uiPlayTransferValue = this.getUintValue(strFunctionButton_PLAYTransferValueXPath, strBtn);

            return (clsFuncBtn);
        }
        /// <summary>
        /// Writes all eight fields of the given button; a null clsFncBtn throws at the first write.
        /// </summary>
        private void SetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn btn, CfgDvFunctionButton clsFncBtn)
        {
            string strBtn = String.Empty;

            // An unmatched enum value leaves strBtn empty, so the paths are built with an empty
            // step in place of the button tag.
            switch (btn)
            {
                case CfgDvFunctionButton.FuncBtn.F1:
                    strBtn = strTagF1;
                    break;
                case CfgDvFunctionButton.FuncBtn.F2:
                    strBtn = strTagF2;
                    break;
                case CfgDvFunctionButton.FuncBtn.F3:
                    strBtn = strTagF3;
                    break;
            }

            this.setUintValue(strFunctionButton_NEWXPath, strBtn, clsFncBtn.uiNew);
            this.setUintValue(strFunctionButton_NEWTransferValueXPath, strBtn, clsFncBtn.uiNewTransferValue);
            this.setUintValue(strFunctionButton_STOPXPath, strBtn, clsFncBtn.uiStop);
            this.setUintValue(strFunctionButton_STOPTransferValueXPath, strBtn, clsFncBtn.uiStopTransferValue);
            this.setUintValue(strFunctionButton_RECXPath, strBtn, clsFncBtn.uiRec);
            this.setUintValue(strFunctionButton_RECTransferValueXPath, strBtn, clsFncBtn.uiRecTransferValue);
            this.setUintValue(strFunctionButton_PLAYXPath, strBtn, clsFncBtn.uiPlay);
            this.setUintValue(strFunctionButton_PLAYTransferValueXPath, strBtn, clsFncBtn.uiPlayTransferValue);
        }

        /// <value>
        /// The property of class of functionbutton F1.
        /// </value>
        public CfgDvFunctionButton clsFncBtnF1        
        {
            // Every get parses the XML again, and every set writes all eight fields of that
            // button.
            get { return (GetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F1)); }
            set { SetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F1, value); }
        }
        /// <value>
        /// The property of class of functionbutton F2.
        /// </value>
        public CfgDvFunctionButton clsFncBtnF2
        {
            get { return (GetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F2)); }
            set { SetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F2, value); }
        }
        /// <value>
        /// The property of class of functionbutton F3.
        /// </value>
        public CfgDvFunctionButton clsFncBtnF3
        {
            get { return (GetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F3)); }
            set { SetCfgDvFunctionButton(CfgDvFunctionButton.FuncBtn.F3, value); }
        }

        /// <value>
        /// The property of Group of RecMode.
        /// </value>
        public string strRecButtonModeGroup
        {
            get { return getValue(strRecButtonModeGroupXPath); }
            set { setValue(strRecButtonModeGroupXPath, value); }
        }
        /// <value>
        /// The flag wharther user can set recmode or not.
        /// </value>
        public string strRecButtonModeUser
        {
            get { return getValue(strRecButtonModeUserXPath); }
            set { setValue(strRecButtonModeUserXPath, value); }
        }
        /// <value>
        /// The property of RecMode.
        /// </value>
        public uint uiRecButtonMode
        {
            // The rec button mode is the element's text, while its transfer value is an attribute
            // of RecButtonMode.
            get { return this.getUintValue(strRecButtonModeXPath); }
            set { this.setValue(strRecButtonModeXPath, value.ToString()); }
        }
        /// <value>
        /// The property of Rec Mode transfer value.
        /// </value>
        public uint uiRecButtonModeTransferValue
        {
            get { return getUintValue(strRecButtonModeTransferValueXPath); }
            set { setValue(strRecButtonModeTransferValueXPath, value.ToString()); }
        }
        #endregion Property

        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmButton(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
