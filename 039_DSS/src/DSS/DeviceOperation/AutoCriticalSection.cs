/*
 * Reference counting that lets an object gain users only while no removal is pending, plus a
 * disposable scope that holds such references on a device and its sub-devices. ObjectExclusion
 * counts users under a lock. Once WaitRemoveObject or CanRemove sets the removal flag,
 * IncrementRef refuses new users by returning 0, and WaitRemoveObject polls every 10 ms until the
 * count reaches zero. AutoCriticalSection calls DeviceController.IncrementRef in its constructor,
 * keeps each object whose call returned nonzero, and releases exactly those in Dispose, so it fits
 * a using block. IsEnable tells the caller whether anything was acquired.
 */
using System;

namespace DSS.DeviceOperation
{
    class ObjectExclusion
    {
        object lockRefCount = new object();
        volatile int m_refCount = 0;
        /// <summary>
        /// Nothing in this class clears the flag, so once it is set the object accepts no new
        /// references for the rest of its life.
        /// </summary>
        volatile bool m_prepareRemove = false;

        /// <summary>
        /// Blocks the caller, sleeping 10 ms between checks, until every holder has released; there
        /// is no timeout.
        /// </summary>
        internal void WaitRemoveObject()
        {
            m_prepareRemove = true;

            while (true)
            {
                lock (lockRefCount)
                {
                    if (m_refCount == 0)
                    {
                        break;
                    }
                }

                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Non-blocking variant that still closes the gate for new references, even when it returns
        /// false, so later IncrementRef calls fail while the current holders finish.
        /// </summary>
        internal bool CanRemove()
        {
            m_prepareRemove = true;

            lock (lockRefCount)
            {
                if (m_refCount == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the new count, 1 or more, on success, or 0 when removal is pending; callers
        /// treat 0 as a refusal.
        /// </summary>
        internal int IncrementRef()
        {
            int ret = 0;

            lock (lockRefCount)
            {
                if (m_prepareRemove == false)
                {
                    ret = ++m_refCount;
                }
            }

            return ret;
        }

        /// <summary>
        /// An extra decrement leaves the count at 0 instead of going negative; the return value is
        /// the count after release.
        /// </summary>
        internal int DecrementRef()
        {
            lock (lockRefCount)
            {
                if (m_refCount > 0)
                {
                    m_refCount--;
                }

                return m_refCount;
            }
        }
    }

    public class AutoCriticalSection : IDisposable
    {
        private bool disposed = false;
        private Device m_device = null;
        private StorageDevice m_storagedevice = null;
        private HIDDevice m_hiddevice = null;
        private AudioDevice m_audiodevice = null;
        /// <summary>
        /// The two-argument constructor nulls m_device when it rolls back, so false there means
        /// nothing is held at all.
        /// </summary>
        public bool IsEnable()
        {
            if ((this.m_device == null) && (this.m_storagedevice == null) && (this.m_hiddevice == null)
                && (this.m_audiodevice == null))
                return false;
            else return true;
        }

        private DeviceObjectKind m_objectkind = DeviceObjectKind.Unknown;
        
        public AutoCriticalSection(Device device)
        {
            if (DeviceController.IncrementRef(device) != 0)
            {
                m_device = device;
            }
        }

        /// <summary>
        /// Takes the parent device first, then the sub-device chosen by objectkind. If the
        /// sub-device is refused, or objectkind names no sub-device, the parent reference is
        /// released again. Example: Storage with storageDev refused ends with every field null and
        /// IsEnable false.
        /// </summary>
        public AutoCriticalSection(Device device, DeviceObjectKind objectkind)
        {
            m_objectkind = objectkind;

            if (DeviceController.IncrementRef(device) != 0)
            {
                m_device = device;

                switch (objectkind)
                {
                    case DeviceObjectKind.Storage:
                        if (DeviceController.IncrementRef(device.storageDev) != 0)
                        {
                            m_storagedevice = device.storageDev;
                            return;
                        }
                        break;

                    case DeviceObjectKind.Hid:
                        if (DeviceController.IncrementRef(device.hidDev) != 0)
                        {
                            m_hiddevice = device.hidDev;
                            return;
                        }
                        break;

                    case DeviceObjectKind.Audio:
                        if (DeviceController.IncrementRef(device.audioDev) != 0)
                        {
                            m_audiodevice = device.audioDev;
                            return;
                        }
                        break;
                }

                DeviceController.DecrementRef(device);
                m_device = null;
            }
        }

        public AutoCriticalSection(StorageDevice storagedevice)
        {
            if (DeviceController.IncrementRef(storagedevice) != 0)
            {
                m_storagedevice = storagedevice;
            }

        }

        public AutoCriticalSection(HIDDevice hiddevice)
        {
            if (DeviceController.IncrementRef(hiddevice) != 0)
            {
                m_hiddevice = hiddevice;
            }
        }

        /// <summary>
        /// Passes false, so the finalizer releases no references; only an explicit Dispose does.
        /// </summary>
        ~AutoCriticalSection()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases sub-devices before the parent, the reverse of acquisition order; the disposed
        /// flag turns repeated calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!this.disposed)
            {
                if (isDisposing)
                {
                    if (m_storagedevice != null)
                    {
                        DeviceController.DecrementRef(m_storagedevice);
                    }

                    if (m_hiddevice != null)
                    {
                        DeviceController.DecrementRef(m_hiddevice);
                    }

                    if (m_audiodevice != null)
                    {
                        DeviceController.DecrementRef(m_audiodevice);
                    }

                    if (m_device != null)
                    {
                        DeviceController.DecrementRef(m_device);
                    }

                }

                this.disposed = true;
            }
        }
    }
}
