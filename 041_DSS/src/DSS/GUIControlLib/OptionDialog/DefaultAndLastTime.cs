namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// MetadataSettingArea Option Default and LastTime Value Structure definition
    /// </summary>
    internal struct DefaultAndLastTime
    {
        /// <summary>
        /// As a struct, this is copied on assignment, so changes to a copy do not reach the stored
        /// value. All three strings are null until set.
        /// </summary>
        private string defaultValue;
        /// <summary>
        /// Holds a second copy of the default so it can be kept separately from DefaultValue, which
        /// has a setter and can change.
        /// </summary>
        private string preservedDefaultValue;
        private string valueInputLastTime;

        /// <summary>
        /// Default value property
        /// </summary>
        public string DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        /// <summary>
        /// Preserved default value
        /// </summary>
        public string PreservedDefaultValue
        {
            get { return this.preservedDefaultValue; }
            set { this.preservedDefaultValue = value; }
        }

        /// <summary>
        /// ValueInputLastTime property
        /// </summary>
        public string ValueInputLastTime
        {
            get { return this.valueInputLastTime; }
            set { this.valueInputLastTime = value; }
        }
    }
}
