/*
 * Carries the new value of the debug-log-capture flag to event handlers; it is set once in the
 * constructor and only read afterwards.
 */
using System;

namespace DSS.App.FileDownloader
{
    // デバッグログ採取中フラグの変更で発生する独自イベントの引数クラス
    public class DebugLogingEventArgs : EventArgs
    {
        bool isOutputDebugLog;

        public bool IsOutputDebugLog
        {
            get { return this.isOutputDebugLog; }
        }

        public DebugLogingEventArgs( bool isOutputDebugLog )
        {
            this.isOutputDebugLog = isOutputDebugLog;
        }
    }
}
