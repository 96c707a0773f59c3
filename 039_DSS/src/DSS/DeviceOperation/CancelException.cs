namespace DSS.DeviceOperation
{
    /// <summary>
    /// Indicates that an exception that has been forcibly canceled process
    /// </summary>
    public class CancelException : System.Runtime.InteropServices.COMException
    {
        /// <summary>
        /// Fixed value of cancellation of the process
        /// </summary>
        private const int OperationCencelHResult = (int)E_OA_USER_CANCELLED.E_OA_USER_CANCELLED_ALL_OPERATION; // = -2147211263;

        /// <summary>
        /// Constructor
        /// </summary>
        public CancelException()
        {
            // The HRESULT matches the cancel-all code from E_OA_USER_CANCELLED, so callers can
            // tell this cancel apart by comparing HResult.
            this.HResult = OperationCencelHResult;
        }
    }
}
