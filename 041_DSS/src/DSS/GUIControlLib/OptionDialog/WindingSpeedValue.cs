/*
 * Carries one stage's cumulative boundary (Seconds) and rate (TimesRate) between WindingSpeedGUI's
 * indexer and its callers, as two plain get/set properties.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    public class WindingSpeedValue
    {
        private int _intSeconds;
        private float _fltTimesRate;
        public int Seconds
        {
            set
            {
                _intSeconds = value;
            }
            get
            {
                return _intSeconds;
            }
        }

        public float TimesRate
        {
            set
            {
                _fltTimesRate = value;
            }
            get
            {
                return _fltTimesRate;
            }
        }
    }
}
