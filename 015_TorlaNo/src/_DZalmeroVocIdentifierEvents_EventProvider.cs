namespace TorlaNo {
    
    
    /// <summary>
    /// The part of the event provider that Dispose calls: it takes back every sink advised on
    /// the vocabulary identifier' connection point and lets the connection point go, so the provider is back in its
    /// starting state.
    /// </summary>
    internal sealed partial class _DZalmeroVocIdentifierEvents_EventProvider {
        
        public void Finalize() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint != null)) {
                    foreach (_DZalmeroVocIdentifierEvents_SinkHelper _SinkHelper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception) {
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
