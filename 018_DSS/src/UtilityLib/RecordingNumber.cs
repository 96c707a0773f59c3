namespace DSS.UtilityLib
{
    /// <summary>
    /// The serial number that names a new recording's file (1 to 9999, then 1 again), kept with
    /// the job number in JobNumber's counter file.
    /// </summary>
    public class RecordingNumber
    {
        public static ResultCode GetNewNumber(out int number)
        {
            return JobNumber.GetNewSerialNumber(out number);
        }

        public static ResultCode GetCurrentNumber(out int number)
        {
            return JobNumber.GetCurrentSerialNumber(out number);
        }

        /// <summary>
        /// Makes the number the last one issued (a dialog gives back the number it took), the job
        /// number staying as it is.
        /// </summary>
        public static ResultCode UpdateLastNumber(int number)
        {
            int jobNo;
            ResultCode result = JobNumber.GetCurrentNumber(out jobNo);
            if (result != ResultCode.Success)
            {
                return result;
            }
            return JobNumber.UpdateLastNumber(jobNo, number);
        }
    }
}
