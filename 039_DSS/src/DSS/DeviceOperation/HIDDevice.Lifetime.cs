using System.Collections.Concurrent;
using System.Windows.Forms;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    public partial class HIDDevice
    {
        /// <summary>
        /// The HID part of a device. Button notifications are queued and handed to the subscriber on
        /// the thread that runs this constructor. A RecMic also gets its Directrec operations, whose
        /// author ID changes are passed on to this object's subscriber.
        /// </summary>
        internal HIDDevice(IOADevice ioaDevice, IOARmCapabilities2 rmCapabilities, IOARmSettings2 rmSettings)
        {
            this.invokeControl = new Control();
            this.invokeControl.CreateControl();

            this.ioaDevice = ioaDevice;
            this._buttonInfoQueue = new ConcurrentQueue<ASDKButtonEventInfo>();

            if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_RM && rmSettings != null)
            {
                this.directrecDevClass = new DirectrecDevice((IOARmDevice2)ioaDevice, rmCapabilities, rmSettings);
                this.directrecDevClass.SubscribeAuthorIDChangeNotify(this.OnChangeAuthorID);
            }

            this.GetKeepData();

            lock (this.lockHidAdvise)
            {
                ((IOAButtonEvent_Event)ioaDevice).OnButtonNotify += this.device_OnButtonNotify;
            }
        }

        /// <summary>
        /// Stops listening to the device's buttons, releases the Directrec operations and this
        /// object's hold on the device.
        /// </summary>
        private void DisposeHelper()
        {
            if (this.ioaDevice != null)
            {
                ((IOAButtonEvent_Event)this.ioaDevice).OnButtonNotify -= this.device_OnButtonNotify;
            }

            if (this.directrecDevClass != null)
            {
                this.directrecDevClass.Dispose();
                this.directrecDevClass = null;
            }

            this.ReleaseProcess();
            this.ioaDevice = null;
        }
    }
}
