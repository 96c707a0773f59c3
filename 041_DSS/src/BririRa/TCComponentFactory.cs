/*
 * Hands out one cached audio control and one cached text editor shared by every caller, building
 * each on first request and keeping it until Dispose or ReleaseAudioControl clears the cache,
 * after which the next request builds anew; also holds four winding-speed levels as second/rate
 * pairs.
 */
using System;
using DSS.WorkflowLib;
using System.Windows.Forms;

namespace BririRa
{
    /// <summary>
    /// TCWLib에서 생성하는 Compoennt 객체를 생성 하기 위한 Facotry Class
    /// </summary>
    public class TCComponentFactory
    {
        #region ..Fields

        static TCAudioControl     _oTCAudioControl = null;
        static TCTextEditor       _oTCTextEditor   = null;

        #endregion

        #region ..Methods

        public static TCAudioControl CreateAudioControl()
        {
            if( _oTCAudioControl == null )
            {

                // The implementation is picked only when the cache is empty: a terminal-service
                // session gets TCAudioPlayerTS, any other mode gets TCAudioControlImpl.
                if(RemoteSession.Session != RemoteMode.TerminalService )
                {
                    _oTCAudioControl = new TCAudioControlImpl();
                }
                else
                {
                    _oTCAudioControl = new TCAudioPlayerTS();
                }
            }

            return _oTCAudioControl;
        }

        public static TCTextEditor CreateTextEditor( IntPtr handle )
        {
            // Only the first call's handle reaches the constructor; later calls return the cached
            // editor whatever handle they pass.
            if( _oTCTextEditor == null )
            {
                _oTCTextEditor = new TCEditorImpl( handle );
            }

            return _oTCTextEditor;
        }
        public static void Dispose()
        {
            _oTCAudioControl = null;
            _oTCTextEditor   = null;
        }

        /// <summary>
        /// Clears only the audio cache, so the next CreateAudioControl call checks the session mode
        /// again.
        /// </summary>
        public static void ReleaseAudioControl()
        {
            _oTCAudioControl = null;
        }
        #endregion
    }

    public class WindingSpeed
    {
        public uint _nLevel1Second;
        public double _dLevel1Rate;

        public uint _nLevel2Second;
        public double _dLevel2Rate;

        public uint _nLevel3Second;
        public double _dLevel3Rate;

        public uint _nLevel4Second;
        public double _dLevel4Rate;

        /// <summary>
        /// Default levels rise in both columns: 3 s at 1.5, 8 s at 4.0, 15 s at 8.0, 60 s at 32.0.
        /// </summary>
        public WindingSpeed()
        {
            _nLevel1Second = 3;
            _dLevel1Rate = 1.5f;

            _nLevel2Second = 8;
            _dLevel2Rate = 4.0f;

            _nLevel3Second = 15;
            _dLevel3Rate = 8.0f;

            _nLevel4Second = 60;
            _dLevel4Rate = 32.0f;
        }
    }
}
