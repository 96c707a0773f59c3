using System.Threading;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// A class that executes the operation of the file to the recorder
    /// </summary>
    public class FileControl
    {
        /// <summary>
        /// Operation file
        /// </summary>
        private IOAFileControl oaFileControl;

        /// <summary>
        /// Constructor
        /// </summary>
        public FileControl()
        {
            // The COM file control comes from the shared device controller, so every instance of
            // this class works through the same controller.
            oaFileControl = DeviceController.GetInstance().getFileControl();
        }

        /// <summary>
        /// Download the file
        /// </summary>
        /// <param name="deviceFile">File of the download source</param>
        /// <param name="targetPath">The path of the download destination</param>
        public void Download(OADeviceFile deviceFile, string targetPath)
        {
            try
            {
                // If file has the same name in the target destiantion, operation will be fail.
                oaFileControl.FailIfExists = true;

                // Batch mode only queues the download; nothing reaches the disk until Wait runs
                // ExecuteBatch. The false argument keeps the source recording on the device.
                oaFileControl.Download(deviceFile, targetPath, false, oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_BATCH, null);

                // Wait until processing completed
                Wait();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Delete the file
        /// </summary>
        /// <param name="deviceFile">File to be deleted</param>
        public void Delete(OADeviceFile deviceFile)
        {
            try
            {
                // Queued in batch mode like Download; the delete takes effect only when Wait runs
                // the batch.
                oaFileControl.Delete(deviceFile, oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_BATCH, null);

                // Wait until processing completed
                Wait();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Forcibly delete files of the device file system
        /// </summary>
        /// <param name="deviceFile">File to be deleted</param>
        public void DeleteLockedFile(OADeviceFile deviceFile)
        {
            // The cast throws InvalidCastException if the control object does not also implement
            // IOAManufacturerFileControl, and that happens before anything is queued.
            try
            {
                ((IOAManufacturerFileControl)oaFileControl).DeleteLockedFile(deviceFile, oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_BATCH, null);

                // Wait until processing completed
                Wait();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wait until processing completed
        /// </summary>
        private void Wait()
        {
            // Runs every queued operation with a fresh notification object, so the end flag and
            // any stored exception from an earlier batch are not seen here.
            try
            {
                // Create PrpgressNotification
                var pe = new ProgressNotification();

                // Execute Batch
                oaFileControl.ExecuteBatch(pe);

                // Wait until the completion of processing
                while (true)
                {
                    // The end flag is set by End on another thread; this loop polls it every 100
                    // ms and has no timeout, so it blocks until End is called.
                    if (pe.IsEnd)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(100);
                }

                // If you are notified of an exception, it will be raised again  here.
                if (pe.OccurredException != null)
                {
                    // Only exceptions stored on the notification object come back to the caller
                    // this way; if ExecuteBatch itself throws, it leaves by the catch before the
                    // loop starts.
                    throw pe.OccurredException;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
