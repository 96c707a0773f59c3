namespace DSS.FileOperationLib.FolderAttributes
{
    public class Conditions
    {
        /// <summary>
        /// Unkown is last, so a new Conditions defaults to Month and a period of 0.
        /// </summary>
        public enum Units
        {
            Month,
            Week,
            Day,
            Unkown,                 //未設定用
            Minute,
            Hour,

            // Names 041's cleaning and purge settings give the units, and the unit they add
            _day = Day, _month = Month, day = Day, month = Month, week = Week, _year = 6,
        }

        private uint period;
        private Units unit;

        public uint Period { get { return this.period; } set { this.period = value; } }
        public Units Unit { get { return this.unit; } set { this.unit = value; } }
    }
}
