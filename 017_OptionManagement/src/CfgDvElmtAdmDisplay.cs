using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// This class manages Dictate Display information administrator settings.
    /// </summary>
    public class CfgDvElmtAdmDisplay : CfgDvElement
    {
        /// <summary>The values of UpperArea as the device settings keep them</summary>
        public enum UpperArea : uint
        {
            Null,
            Elapesd,
            PlayTime,
            RemainTime,
            RemainTime2,
            Counter,
            Count,
            Date,
            Time,
            FileNo,
            Index,
            Level,
            Level2,
        }

        /// <summary>The values of MiddleArea as the device settings keep them</summary>
        public enum MiddleArea : uint
        {
            Null,
            Elapesd,
            PlayTime,
            RemainTime,
            RemainTime2,
            Counter,
            Count,
            Date,
            Time,
            FileNo,
            Index,
            Level,
            Level2,
        }

        /// <summary>The values of LowerArea as the device settings keep them</summary>
        public enum LowerArea : uint
        {
            Null,
            Elapesd,
            PlayTime,
            RemainTime,
            RemainTime2,
            Counter,
            Count,
            Date,
            Time,
            FileNo,
            Index,
            Level,
            Level2,
        }

	    ///<value>Group of Display Upper Area.</value>
	    private const string strUpperAreaGroupXPath	=	"/Element/UpperArea/@group";
	    ///<value>Flag whether user can change Upper Area or not.</value>
	    private const string strUpperAreaUserXPath =	"/Element/UpperArea/@fixed";
	    ///<value>Upper Area of Display.</value>
	    private const string strUpperAreaXPath =		"/Element/UpperArea/Value";

	    ///<value>Group of Display Middle Area.</value>
	    private const string strMiddleAreaGroupXPath =	"/Element/MiddleArea/@group";
	    ///<value>Flag whether user can change Middle Area or not.</value>
	    private const string strMiddleAreaUserXPath =	"/Element/MiddleArea/@fixed";
	    ///<value>Middle Area of Display.</value>
	    private const string strMiddleAreaXPath =		"/Element/MiddleArea/Value";
	
	    ///<value>Group of Display Lower Area.</value>
        private const string strLowerAreaGroupXPath = "/Element/LowerArea/@group";
	    ///<value>Flag whether user can change Lower Area or not.</value>
        private const string strLowerAreaUserXPath = "/Element/LowerArea/@fixed";
	    ///<value>Lower Area of Display.</value>
        private const string strLowerAreaXPath = "/Element/LowerArea/Value";

	    ///<value>Group of LED Color.</value>
        private const string LedColorGroupXPath = "/Element/LEDColor/@group";
	    ///<value>Flag whether user can change LED Color or not.</value>
        private const string LedColorUserXPath = "/Element/LEDColor/@fixed";
	    ///<value>Overwrite Record Lamp Color.</value>
        private const string LedColorOverwriteRecXPath = "/Element/LEDColor/OverwriteREC";
	    ///<value>Insert Record Lamp Color.</value>
        private const string LedColorInsertRecXPath = "/Element/LEDColor/InsertREC";
        ///<value>Play or Stop Lamp Color.</value>
        private const string LedColorPlayXPath = "/Element/LEDColor/PLAY";

        ///<value>The Upper Area transfer value.</value>
        private const string strUpperAreaTransferValueXPath = "/Element/UpperArea/Value/@transferValue";
        ///<value>The Lower Area transfer value.</value>
        private const string strLowerAreaTransferValueXPath = "/Element/LowerArea/Value/@transferValue";
        ///<value>The Middle Area transfer value.</value>
        private const string strMiddleAreaTransferValueXPath = "/Element/MiddleArea/Value/@transferValue";
        ///<value>The Overwrite REC transfer value.</value>
        private const string LedColorOverwriteRecTransferValueXPath = "/Element/LEDColor/OverwriteREC/@transferValue";
        ///<value>The Insert REC transfer value.</value>
        private const string LedColorInsertRecTransferValueXPath = "/Element/LEDColor/InsertREC/@transferValue";
        ///<value>The PLAY transfer value.</value>
        private const string LedColorPlayTransferValueXPath = "/Element/LEDColor/PLAY/@transferValue";

        #region Property

	    /// <value>
	    /// The property of group of Upper Area of Display.
	    /// </value>
	    public string strUpperAreaGroup
	    {
		    // Each display area keeps its group and fixed flags on the area element, and its value
		    // in a Value child.
		    get { return getValue ( strUpperAreaGroupXPath ); }
		    set { setValue ( strUpperAreaGroupXPath, value ); }
	    }

	    /// <value>
	    /// The property of flag whether user can setup the Upper Area of Display or not.
	    /// </value>
	    public string strUpperAreaUser
	    {
		    get { return getValue ( strUpperAreaUserXPath ); }
		    set { setValue ( strUpperAreaUserXPath, value ); }
	    }

	    /// <value>
	    /// the property of Upper Area of Display.
	    /// </value>
	    public uint uiUpperArea
	    {
		    // The value is read from the Value child; its transferValue attribute is on Value too,
		    // not on the area element.
		    get { return getUintValue ( strUpperAreaXPath ); }
		    set { setValue ( strUpperAreaXPath, value.ToString() ); }
	    }
        /// <value>
        /// the property of Upper Area of Display transferValue.
        /// </value>
        public uint uiUpperAreaTransferValue
        {
            get { return getUintValue(strUpperAreaTransferValueXPath); }
            set { setValue(strUpperAreaTransferValueXPath, value.ToString()); }
        }

	    /// <value>
	    /// The property of group of Middle Area of Display.
	    /// </value>
	    public string strMiddleAreaGroup
	    {
		    get { return getValue ( strMiddleAreaGroupXPath ); }
		    set { setValue ( strMiddleAreaGroupXPath, value ); }
	    }

	    /// <value>
	    /// The property of flag whether user can setup the Middle Area of Display or not.
	    /// </value>
	    public string strMiddleAreaUser
	    {
		    get { return getValue ( strMiddleAreaUserXPath ); }
		    set { setValue ( strMiddleAreaUserXPath, value ); }
	    }

	    /// <value>
	    /// the property of Middle Area of Display.
	    /// </value>
	    public uint uiMiddleArea
	    {
		    // The middle area uses the same layout as the upper area.
		    get { return getUintValue ( strMiddleAreaXPath ); }
		    set { setValue ( strMiddleAreaXPath, value.ToString() ); }
	    }
        /// <value>
        /// the property of Middle Area of Display transfer value.
        /// </value>
        public uint uiMiddleAreaTransferValue
        {
            get { return getUintValue(strMiddleAreaTransferValueXPath); }
            set { setValue(strMiddleAreaTransferValueXPath, value.ToString()); }
        }

	    /// <value>
	    /// The property of group of Lower Area of Display.
	    /// </value>
	    public string strLowerAreaGroup
	    {
		    get { return getValue ( strLowerAreaGroupXPath ); }
		    set { setValue ( strLowerAreaGroupXPath, value ); }
	    }

	    /// <value>
	    /// The property of flag whether user can setup the Lower Area of Display or not.
	    /// </value>
	    public string strLowerAreaUser
	    {
		    get { return getValue ( strLowerAreaUserXPath ); }
		    set { setValue ( strLowerAreaUserXPath, value ); }
	    }

	    /// <value>
	    /// The property of Lower Area of Display.
	    /// </value>
	    public uint uiLowerArea
	    {
		    // The lower area also puts its transfer value on the Value child.
		    get { return getUintValue ( strLowerAreaXPath ); }
		    set { setValue ( strLowerAreaXPath, value.ToString() ); }
	    }
        /// <value>
        /// The property of Lower Area of Display transfer value.
        /// </value>
        public uint uiLowerAreaTransferValue
        {
            get { return getUintValue(strLowerAreaTransferValueXPath); }
            set { setValue(strLowerAreaTransferValueXPath, value.ToString()); }
        }

	    /// <value>
	    /// The property of group of LED Color.
	    /// </value>
        public string LedColorGroup
        {
            // The group and fixed flags here apply to all three lamp colours together.
            get { return getValue(LedColorGroupXPath); }
            set { setValue(LedColorGroupXPath, value); }
        }

	    /// <value>
	    /// The property of flag whether user can setup the LED Color or not.
	    /// </value>
        public string LedColorUser
        {
            get { return getValue(LedColorUserXPath); }
            set { setValue(LedColorUserXPath, value); }
        }

	    /// <value>
	    /// the property of Overwrite Record LAMP color.
	    /// </value>
        public uint LedColorOverwriteRec
        {
            // Each lamp colour is the element's text, with its own transferValue attribute.
            get { return getUintValue(LedColorOverwriteRecXPath); }
            set { setValue(LedColorOverwriteRecXPath, value.ToString()); }
        }
        /// <value>
        /// the property of Overwrite Record transfer value.
        /// </value>
        public uint LedColorOverwriteRecTransferValue
        {
            get { return getUintValue(LedColorOverwriteRecTransferValueXPath); }
            set { setValue(LedColorOverwriteRecTransferValueXPath, value.ToString()); }
        }

	    /// <value>
	    /// The property of Insert Record LAMP color.
	    /// </value>
        public uint LedColorInsertRec
        {
            // The stored number is expected to match a LedColor member;
            // ConvertLedColorUintToOption checks this.
            get { return getUintValue(LedColorInsertRecXPath); }
            set { setValue(LedColorInsertRecXPath, value.ToString()); }
        }
        /// <value>
        /// the property of Insert Record transfer value.
        /// </value>
        public uint LedColorInsertRecTransferValue
        {
            get { return getUintValue(LedColorInsertRecTransferValueXPath); }
            set { setValue(LedColorInsertRecTransferValueXPath, value.ToString()); }
        }

	    /// <value>
	    /// The property of Play or Stop LAMP color.
	    /// </value>
        public uint LedColorPlay
        {
            // A single colour is shared by the play and stop states.
            get { return getUintValue(LedColorPlayXPath); }
            set { setValue(LedColorPlayXPath, value.ToString()); }
        }
        /// <value>
        /// the property of Play transfer value.
        /// </value>
        public uint LedColorPlayTransferValue
        {
            get { return getUintValue(LedColorPlayTransferValueXPath); }
            set { setValue(LedColorPlayTransferValueXPath, value.ToString()); }
        }
        #endregion Property

        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmDisplay(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }

		/// <summary>
		/// This method converts uint LampColor to LampColor enumerated value.
		/// <para> When the argument <c>input</c> is 0, sets the LampColor.Off to the argument <c>output</c> and returns true.</para>
		/// <para> When the argument <c>input</c> is 1, sets the LampColor.Red to the argument <c>output</c> and returns true.</para>
		/// <para> When the argument <c>input</c> is 2, sets the LampColor.Blue to the argument <c>output</c> and returns true.</para>
		/// <para> When the argument <c>input</c> is 3, sets the LampColor.Green to the argument <c>output</c> and returns true.</para>
		/// <para> When the argument <c>input</c> is 4, sets the LampColor.Orange to the argument <c>output</c> and returns true.</para>
		/// <para> When the argument <c>input</c> is 5, sets the LampColor.Yellow to the argument <c>output</c> and returns true.</para>
		/// <para> None of the above, returns false.</para>
		/// </summary>
		/// <param name="input"> LampColor of uint type that you would like to convert</param>
		/// <param name="output"> output the LampColor of LampColor enumerated type</param>
		/// <returns> conversion result: true. failure: false </returns> 
		public bool ConvertLedColorUintToOption(uint input , ref LedColor output)
		{
			// Starts as true and turns false only when no member matches; output is left unchanged
			// on failure.
			bool		ret = true;

			/// try converting.
			if( input == (uint)LedColor.Off ){output = LedColor.Off;}
			else if( input == (uint)LedColor.Red ){output = LedColor.Red;}
			else if( input == (uint)LedColor.Blue ){output = LedColor.Blue;}
			else if( input == (uint)LedColor.Green ){output = LedColor.Green;}
			else if( input == (uint)LedColor.Orange ){output = LedColor.Orange;}
			else if( input == (uint)LedColor.Yellow ){output = LedColor.Yellow;}
			else
			{
				/// failed to converting because nomatch type.
				ret = false;
			}
					
			

			return(ret);
		}
    }
}
