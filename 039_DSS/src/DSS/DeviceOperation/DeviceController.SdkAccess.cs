using interop.SoltaRel;

namespace DSS.DeviceOperation
{
  public partial class DeviceController
  {
      /// <summary>
      /// References taken through AutoCriticalSectionInvoke.
      /// </summary>
      private readonly ObjectExclusion invokeExclusion = new ObjectExclusion();

      /// <summary>
      /// The file control shared by every FileControl (created on first use).
      /// </summary>
      private IOAFileControl fileControl = null;

      /// <summary>
      /// Takes a reference for AutoCriticalSectionInvoke. Returns the new count, or 0 when there is
      /// no controller.
      /// </summary>
      internal static int IncrementRefInvoke()
      {
        DeviceController instance = devControllerInstance;
        return instance != null ? instance.invokeExclusion.IncrementRef() : 0;
      }

      internal static int DecrementRefInvoke()
      {
        DeviceController instance = devControllerInstance;
        return instance != null ? instance.invokeExclusion.DecrementRef() : 0;
      }

      /// <summary>
      /// The file control that downloads and deletes files on the recorders of this controller.
      /// </summary>
      public IOAFileControl getFileControl()
      {
        if (this.fileControl == null)
        {
          this.fileControl = new OAFileControl();
        }
        return this.fileControl;
      }

      /// <summary>
      /// The SDK's device of a handle, whose settings 048's SCPClient reads and writes.
      /// </summary>
      public OADevice GetDevice(uint handle)
      {
        return this.deviceManager.GetDevice(handle);
      }

      private partial class DeviceNotifyInfoASDK
      {
        /// <summary>
        /// Listens to the device manager's connect and disconnect notifications.
        /// </summary>
        internal DeviceNotifyInfoASDK(IOADeviceManager deviceManager)
        {
          ((IOADeviceEvent_Event)deviceManager).OnDeviceNotify += deviceManager_OnDeviceNotify;
        }
      }
  }
}
