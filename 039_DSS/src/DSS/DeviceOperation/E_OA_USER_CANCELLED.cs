namespace DSS.DeviceOperation
{
    /// <summary>
    /// SDK case you have cancelled to the processing of the user
    /// </summary>
    internal enum E_OA_USER_CANCELLED
    {
        /// <summary>
        /// Cancellation of a process for a file
        /// </summary>
        E_OA_USER_CANCELLED_SINGLE_OPERATION = -2147211264,

        /// <summary>
        /// Cancel the process up to the last file
        /// </summary>
        E_OA_USER_CANCELLED_ALL_OPERATION = -2147211263
    }
}
