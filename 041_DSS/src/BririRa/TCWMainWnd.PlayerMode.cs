/*
 * Extends the partial form class with a static lock object and an enumeration of player modes
 * whose last value is None.
 */
namespace BririRa
{
    using System.Reflection.Emit;
    using System.Timers;
    using System.Security.Cryptography;

    using System.Windows.Forms;
    using DSS.GUIControlLib;
    using VRMCommon;

    public partial class TCWMainWnd : Form
    {
        private static readonly object _lock = new object();
        public enum _PlayerMode
        {
            Load,
            Play,
            Pause,
            Stop,
            Home,
            End,
            Rewind,
            Forward,
            Review,
            Cue,
            None
        };
    }
}
