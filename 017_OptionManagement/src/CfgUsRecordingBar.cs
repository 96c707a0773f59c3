#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of Recording Bar
    /// </summary>
    public class CfgUsRecordingBar : XmlData
    {
        #region Constants [XPaths]
        /// <summary>
        /// This class derives from XmlData rather than CfgElementBase, yet it uses the same
        /// getValue, setValue and getUintValue calls.
        /// </summary>
        private const string	strDisplayModeGroupXPath						= "/RecordingBar/DisplayMode/@group";																// XPath for Display Mode group
        private const string	strDisplayModeUserXPath							= "/RecordingBar/DisplayMode/@fixed";																// XPath for Display Mode user
        private const string	strDisplayModeValueXPath						= "/RecordingBar/DisplayMode/Value";																// XPath for Display Mode value
        private const string	strAlwaysOnTopGroupXPath						= "/RecordingBar/AlwaysOnTop/@group";																// XPath for Always On Top group
        private const string	strAlwaysOnTopUserXPath							= "/RecordingBar/AlwaysOnTop/@fixed";																// XPath for Always On Top user
        private const string	strAlwaysOnTopEnableXPath						= "/RecordingBar/AlwaysOnTop/Enable";																// XPath for Always On Top enable
        /// <summary>
        /// One group and fixed lock covers every button flag and every order attribute under
        /// ButtonCustomization.
        /// </summary>
        private const string	strBtnCustomizationGroupXPath					= "/RecordingBar/ButtonCustomization/@group";														// XPath for Button Customization group
        private const string	strBtnCustomizationUserXPath					= "/RecordingBar/ButtonCustomization/@fixed";														// XPath for Button Customization user
        /// <summary>
        /// Each button element holds its visibility value as text and its display position in an
        /// order attribute on the same element.
        /// </summary>
        private const string	strBtnCstmVolumeXPath							= "/RecordingBar/ButtonCustomization/Volume";														// XPath for Button Customization Volume
        private const string	strBtnCstmSpeedControlXPath						= "/RecordingBar/ButtonCustomization/SpeedControl";													// XPath for Button Customization SpeedControl
        private const string	strBtnCstmNoiseCancelXPath						= "/RecordingBar/ButtonCustomization/NoiseCancel";													// XPath for Button Customization NoiseCancel
        private const string	strBtnCstmToneControlXPath						= "/RecordingBar/ButtonCustomization/ToneControl";													// XPath for Button Customization ToneControl
        private const string	strBtnCstmSelectChannelXPath					= "/RecordingBar/ButtonCustomization/SelectChannel";													// XPath for Button Customization SelectChannel
        private const string	strBtnCstmInsertDeleteIndexMarkXPath			= "/RecordingBar/ButtonCustomization/InsertDeleteIndexMark";											// XPath for Button Customization InsertDeleteIndexMark
        private const string	strBtnCstmPropertyViewXPath						= "/RecordingBar/ButtonCustomization/PropertyView";													// XPath for Button Customization PropertyView
        private const string	strBtnCstmSwitchViewModeXPath					= "/RecordingBar/ButtonCustomization/SwitchViewMode";												// XPath for Button Customization SwitchViewMode
        /// <summary>
        /// The order paths address attributes of the button elements above. Writing a button's
        /// value through InnerText could leave its attributes in place, depending on how setValue
        /// writes.
        /// </summary>
        private const string	strBtnCstmVolumeOrderXPath						= "/RecordingBar/ButtonCustomization/Volume/@order";												// XPath for Button Customization Volume Display Order
        private const string	strBtnCstmSpeedControlOrderXPath				= "/RecordingBar/ButtonCustomization/SpeedControl/@order";											// XPath for Button Customization SpeedControl Display Order
        private const string	strBtnCstmNoiseCancelOrderXPath					= "/RecordingBar/ButtonCustomization/NoiseCancel/@order";											// XPath for Button Customization NoiseCancel Display Order
        private const string	strBtnCstmToneControlOrderXPath					= "/RecordingBar/ButtonCustomization/ToneControl/@order";											// XPath for Button Customization ToneControl Display Order
        private const string	strBtnCstmSelectChannelOrderXPath				= "/RecordingBar/ButtonCustomization/SelectChannel/@order";											// XPath for Button Customization SelectChannel Display Order
        private const string	strBtnCstmInsertDeleteIndexMarkOrderXPath		= "/RecordingBar/ButtonCustomization/InsertDeleteIndexMark/@order";									// XPath for Button Customization InsertDeleteIndexMark Display Order
        private const string	strBtnCstmPropertyViewOrderXPath				= "/RecordingBar/ButtonCustomization/PropertyView/@order";											// XPath for Button Customization PropertyView Display Order
        private const string	strBtnCstmSwitchViewModeOrderXPath				= "/RecordingBar/ButtonCustomization/SwitchViewMode/@order";										    // XPath for Button Customization SwitchView Display Order
        #endregion


        #region Properties
        /// <summary>
        /// Display Mode
        /// </summary>
        public uint uiDisplayMode
        {
            get
            {
                // The display mode is stored as decimal text, and its meaning is decided by the
                // caller.
                return getUintValue(strDisplayModeValueXPath);
            }
            set
            {
                setValue(strDisplayModeValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// Display Mode Group name
        /// </summary>
        public string strDisplayModeGroup
        {
            get
            {
                return getValue(strDisplayModeGroupXPath);
            }
            set
            {
                setValue(strDisplayModeGroupXPath, value);
            }
        }
        /// <summary>
        /// Display Mode User Name
        /// </summary>
        public string strDisplayModeUser
        {
            get
            {
                return getValue(strDisplayModeUserXPath);
            }
            set
            {
                setValue(strDisplayModeUserXPath, value);
            }
        }
        /// <summary>
        /// Always On Top
        /// </summary>
        public uint uiAlwaysOnTop
        {
            get
            {
                return getUintValue(strAlwaysOnTopEnableXPath);
            }
            set
            {
                setValue(strAlwaysOnTopEnableXPath, value.ToString());
            }
        }
        /// <summary>
        /// Always On Top Group name
        /// </summary>
        public string strAlwaysOnTopGroup
        {
            get
            {
                return getValue(strAlwaysOnTopGroupXPath);
            }
            set
            {
                setValue(strAlwaysOnTopGroupXPath, value);
            }
        }
        /// <summary>
        /// Always On Top User Name
        /// </summary>
        public string strAlwaysOnTopUser
        {
            get
            {
                return getValue(strAlwaysOnTopUserXPath);
            }
            set
            {
                setValue(strAlwaysOnTopUserXPath, value);
            }
        }
        /// <summary>
        /// Button Customization Group name
        /// </summary>
        public string strButtonCustomizationGroup
        {
            get
            {
                return getValue(strBtnCustomizationGroupXPath);
            }
            set
            {
                setValue(strBtnCustomizationGroupXPath, value);
            }
        }
        /// <summary>
        /// Button Customization User Name
        /// </summary>
        public string strButtonCustomizationUser
        {
            get
            {
                return getValue(strBtnCustomizationUserXPath);
            }
            set
            {
                setValue(strBtnCustomizationUserXPath, value);
            }
        }
        /// <summary>
        /// Button Customization Volume
        /// </summary>
        public uint uiButtonCustomizationVolume
        {
            get
            {
                // Button flags are read through getUintValue, so a missing element yields that
                // helper's default rather than an error here.
                return getUintValue(strBtnCstmVolumeXPath);
            }
            set
            {
                setValue(strBtnCstmVolumeXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Speed Control
        /// </summary>
        public uint uiButtonCustomizationSpeedControl
        {
            get
            {
                return getUintValue(strBtnCstmSpeedControlXPath);
            }
            set
            {
                setValue(strBtnCstmSpeedControlXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Noise Cancel
        /// </summary>
        public uint uiButtonCustomizationNoiseCancel
        {
            get
            {
                return getUintValue(strBtnCstmNoiseCancelXPath);
            }
            set
            {
                setValue(strBtnCstmNoiseCancelXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Tone Control
        /// </summary>
        public uint uiButtonCustomizationToneControl
        {
            get
            {
                return getUintValue(strBtnCstmToneControlXPath);
            }
            set
            {
                setValue(strBtnCstmToneControlXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Select Channel
        /// </summary>
        public uint uiButtonCustomizationSelectChannel
        {
            get
            {
                return getUintValue(strBtnCstmSelectChannelXPath);
            }
            set
            {
                setValue(strBtnCstmSelectChannelXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Insert/Delete Index Mark
        /// </summary>
        public uint uiButtonCustomizationInsertDeleteIndexMark
        {
            get
            {
                return getUintValue(strBtnCstmInsertDeleteIndexMarkXPath);
            }
            set
            {
                setValue(strBtnCstmInsertDeleteIndexMarkXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Property View
        /// </summary>
        public uint uiButtonCustomizationPropertyView
        {
            get
            {
                return getUintValue(strBtnCstmPropertyViewXPath);
            }
            set
            {
                setValue(strBtnCstmPropertyViewXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Switch View Mode
        /// </summary>
        public uint uiButtonCustomizationSwitchViewMode
        {
            get
            {
                return getUintValue(strBtnCstmSwitchViewModeXPath);
            }
            set
            {
                setValue(strBtnCstmSwitchViewModeXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Volume Display Order
        /// </summary>
        public uint uiButtonCustomizationVolumeOrder
        {
            get
            {
                // Order values are written as given, with no check for duplicates or gaps across
                // buttons. Keeping positions unique is up to the caller.
                return getUintValue(strBtnCstmVolumeOrderXPath);
            }
            set
            {
                setValue(strBtnCstmVolumeOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Speed Control Display Order
        /// </summary>
        public uint uiButtonCustomizationSpeedControlOrder
        {
            get
            {
                return getUintValue(strBtnCstmSpeedControlOrderXPath);
            }
            set
            {
                setValue(strBtnCstmSpeedControlOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Noise Cancel Display Order
        /// </summary>
        public uint uiButtonCustomizationNoiseCancelOrder
        {
            get
            {
                return getUintValue(strBtnCstmNoiseCancelOrderXPath);
            }
            set
            {
                setValue(strBtnCstmNoiseCancelOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Tone Control Display Order
        /// </summary>
        public uint uiButtonCustomizationToneControlOrder
        {
            get
            {
                return getUintValue(strBtnCstmToneControlOrderXPath);
            }
            set
            {
                setValue(strBtnCstmToneControlOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Select Channel Display Order
        /// </summary>
        public uint uiButtonCustomizationSelectChannelOrder
        {
            get
            {
                return getUintValue(strBtnCstmSelectChannelOrderXPath);
            }
            set
            {
                setValue(strBtnCstmSelectChannelOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Insert/Delete Index Mark Display Order
        /// </summary>
        public uint uiButtonCustomizationInsertDeleteIndexMarkOrder
        {
            get
            {
                return getUintValue(strBtnCstmInsertDeleteIndexMarkOrderXPath);
            }
            set
            {
                setValue(strBtnCstmInsertDeleteIndexMarkOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Property View Display Order
        /// </summary>
        public uint uiButtonCustomizationPropertyViewOrder
        {
            get
            {
                return getUintValue(strBtnCstmPropertyViewOrderXPath);
            }
            set
            {
                setValue(strBtnCstmPropertyViewOrderXPath, value.ToString());
            }
        }
        /// <summary>
        /// Button Customization Switch View Mode Display Order
        /// </summary>
        public uint uiButtonCustomizationSwitchViewModeOrder
        {
            get
            {
                return getUintValue(strBtnCstmSwitchViewModeOrderXPath);
            }
            set
            {
                // Like the other order setters, this writes the attribute through setValue.
                // Whether a missing attribute is created depends on that helper.
                setValue(strBtnCstmSwitchViewModeOrderXPath, value.ToString());
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgUsRecordingBar(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion

    }
}
