/*
 * Raises library events without blocking the caller. Each internal method builds an event argument
 * object on the calling thread, then starts a background thread. That thread checks whether
 * FileOperation.Instance has the matching event enabled and, if so, invokes it with the object.
 * Separate notices run on separate threads with no order between them, and if a thread cannot be
 * created the error is logged and that notice is dropped.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DSS.DictationLib;
using DSS.FolderLib;

using System.Reflection;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib
{
    class SyncNotify
    {
        #region 定数宣言
        /// <summary>
        /// Class name given to Logging.Error by the methods that log with a name string rather than
        /// a MethodBase.
        /// </summary>
        private const string className = "SyncNotify";
        #endregion

        internal void DeleteFolderNotice(List<FolderReference> deleteItems)
        {
            FolderStatusChangedEventArgs eventArgs = new FolderStatusChangedEventArgs();
            // The caller's list itself, not a copy, reaches the handler, so it should not be
            // changed after this call.
            eventArgs.targetFolders = deleteItems;
            eventArgs.changeType = FolderStatusChangedType.DeleteFolder;

            Thread deleteFolder = null;
            try
            {
                deleteFolder = new Thread(DeleteFolderNoticeThread);
                deleteFolder.Name = "SyncNotify - DeleteFolderNoticeThread";
            }
            catch (Exception ex)
            {
                // Nothing is raised when thread creation fails, and the caller gets no error back.
                Logging.Error(className, "DeleteFolderNotice", String.Empty, ex);
                return;
            }
            // Always true here, since a failure above returns before this point.
            if (deleteFolder != null)
            {
                // IsBackground must be set before Start; a background thread is stopped when the
                // process ends instead of holding it open.
                deleteFolder.IsBackground = true;
                deleteFolder.Start(eventArgs);
            }
        }

        private void DeleteFolderNoticeThread(object param)
        {
            // A null eventArgs means Start was given some other object, and the thread then ends
            // without raising anything.
            FolderStatusChangedEventArgs eventArgs = param as FolderStatusChangedEventArgs;
            if ( eventArgs == null )
            {
                return;
            }
            // The enabled check and the invoke both run on the worker thread, not at the moment
            // the notice was requested.
            if (FileOperation.Instance.IsEnablePCFolderDeletedEvent())
            {
                FileOperation.Instance.PCFolderDeletedInvoke(eventArgs);
            }
        }

        internal void AddFolderNotice()
        {
            List<FolderReference> allPCFolder = null;
            // The folder list is fetched synchronously on the caller's thread, and the notice
            // carries whatever GetAllPCFolderReferences puts in its out parameter rather than a
            // list from the caller.
            FileOperation.Instance.Processor.GetAllPCFolderReferences(out allPCFolder);

            FolderStatusChangedEventArgs eventArgs = new FolderStatusChangedEventArgs();
            eventArgs.targetFolders = allPCFolder;
            eventArgs.changeType = FolderStatusChangedType.AddFolder;

            Thread addFolder = null;
            try
            {
                addFolder = new Thread(AddFolderNoticeThread);
                addFolder.Name = "SyncNotify - AddFolderNoticeThread";
            }
            catch (Exception ex)
            {
                Logging.Error(className, "AddFolderNotice", String.Empty, ex);
                return;
            }
            if (addFolder != null)
            {
                addFolder.IsBackground = true;
                addFolder.Start(eventArgs);
            }
        }

        private void AddFolderNoticeThread(object param)
        {
            FolderStatusChangedEventArgs eventArgs = param as FolderStatusChangedEventArgs;
            if ( eventArgs == null )
            {
                return;
            }
            // Same pattern as DeleteFolderNoticeThread, using the added-folder check and invoke.
            if (FileOperation.Instance.IsEnablePCFolderAddedEvent())
            {
                FileOperation.Instance.PCFolderAddedInvoke(eventArgs);
            }
        }

        internal void ChangeBKSRAttributeNotify(List<FolderReference> targetFolderList)
        {
            // mbase identifies this method for Logging.Error if creating the thread fails.
            System.Reflection.MethodBase mbase = System.Reflection.MethodBase.GetCurrentMethod();
            ChangeFolderAttributeEventArgs eventArgs = new ChangeFolderAttributeEventArgs();

            eventArgs.TargetFolderList = targetFolderList;

            Thread changeAttribute = null;
            try
            {
                changeAttribute = new Thread(ChangeBKSRAttributeNotifyThread);
                changeAttribute.Name = "SyncNotify - ChangeBKSRAttributeNotify";
            }
            catch (Exception ex)
            {
                // Unlike the folder notices this does not return; changeAttribute stays null, so
                // the check below skips Start and nothing is raised.
                Logging.Error(mbase, ex.Message, ex);
            }
            if (changeAttribute != null)
            {
                changeAttribute.IsBackground = true;
                changeAttribute.Start(eventArgs);
            }
        }

        internal void AddToRecognitionQueueRequest(DictationReference dictationReference,FolderReference targetFolder)
        {
            System.Reflection.MethodBase mbase = System.Reflection.MethodBase.GetCurrentMethod();
            AddToRecognitionQueueRequestEventArgs eventArgs = new AddToRecognitionQueueRequestEventArgs();

            // Both references go to the handler as given; neither is checked for null here.
            eventArgs.DictationReference = dictationReference;
            eventArgs.TargetFolder = targetFolder;

            Thread changeAttribute = null;
            try
            {
                changeAttribute = new Thread(AddToRecognitionQueueNotifyThread);
                changeAttribute.Name = "SyncNotify - ChangeBKSRAttributeNotify";
            }
            catch (Exception ex)
            {
                // On failure the thread stays null and nothing is raised, as in
                // ChangeBKSRAttributeNotify.
                Logging.Error(mbase, ex.Message, ex);
            }
            if (changeAttribute != null)
            {
                changeAttribute.IsBackground = true;
                changeAttribute.Start(eventArgs);
            }
        }

        private void AddToRecognitionQueueNotifyThread(object param)
        {
            AddToRecognitionQueueRequestEventArgs eventArgs = param as AddToRecognitionQueueRequestEventArgs;

            // The dictation and folder reach AddToRecognitionQueueRequestInvoke only when this
            // enabled check passes at run time on the worker thread.
            if (FileOperation.Instance.isEnableAddtoRecognitionQueueEvent())
            {
                FileOperation.Instance.AddToRecognitionQueueRequestInvoke(eventArgs);
            }
        }

        private void ChangeBKSRAttributeNotifyThread(object param)
        {
            // The object built in ChangeBKSRAttributeNotify arrives through Start's object
            // parameter and is cast back here.
            ChangeFolderAttributeEventArgs eventArgs = param as ChangeFolderAttributeEventArgs;
            if (FileOperation.Instance.IsEnableChangeBKSRAttributeEvent() )
            {
                FileOperation.Instance.ChangeBKSRAttributeInvoke(eventArgs);
            }
        }

        internal void AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand command)
        {
            System.Reflection.MethodBase mbase = System.Reflection.MethodBase.GetCurrentMethod();
            AdaptationDataRedirectRequestEventArgs eventArgs = new AdaptationDataRedirectRequestEventArgs();

            // The command is the only data the handler receives with this request.
            eventArgs.Command = command;

            Thread changeAttribute = null;
            try
            {
                changeAttribute = new Thread(AdaptationDataRedirectRequestNotifyThread);
                changeAttribute.Name = "SyncNotify - AdaptationDataRedirectRequest";
            }
            catch (Exception ex)
            {
                // Only the error is logged; changeAttribute stays null and Start is skipped.
                Logging.Error(mbase, ex.Message, ex);
            }
            if (changeAttribute != null)
            {
                changeAttribute.IsBackground = true;
                changeAttribute.Start(eventArgs);
            }
        }

        private void AdaptationDataRedirectRequestNotifyThread(object param)
        {
            AdaptationDataRedirectRequestEventArgs eventArgs = param as AdaptationDataRedirectRequestEventArgs;

            if (FileOperation.Instance.IsEnableAdaptationDataRedirectRequestEvent())
            {
                FileOperation.Instance.AdaptationDataRedirectRequestInvoke(eventArgs);
            }
        }

        internal void ChangedFolderNotice(List<FolderReference> deleteItems)
        {
            FolderStatusChangedEventArgs eventArgs = new FolderStatusChangedEventArgs();
            eventArgs.targetFolders = deleteItems;
            // AllChange marks this PCFolderChanged notice as a general change, as opposed to
            // SizeChagne from ChangedFolderSizeNotice, which raises the same event.
            eventArgs.changeType = FolderStatusChangedType.AllChange;

            Thread changedFolder = null;
            try
            {
                changedFolder = new Thread(ChangedFolderNoticeThread);
                changedFolder.Name = "SyncNotify - ChangedFolderNoticeThread";
            }
            catch (Exception ex)
            {
                Logging.Error(className, "ChangedFolderNotice", String.Empty, ex);
                return;
            }
            if (changedFolder != null)
            {
                changedFolder.IsBackground = true;
                changedFolder.Start(eventArgs);
            }
        }

        private void ChangedFolderNoticeThread(object param)
        {
            FolderStatusChangedEventArgs eventArgs = param as FolderStatusChangedEventArgs;
            if ( eventArgs == null )
            {
                return;
            }
            if (FileOperation.Instance.IsEnablePCFolderChangedEvent())
            {
                FileOperation.Instance.PCFolderChangedInvoke(eventArgs);
            }
        }

        internal void ChangedFolderSizeNotice(List<FolderReference> targetItems)
        {
            FolderStatusChangedEventArgs eventArgs = new FolderStatusChangedEventArgs();
            eventArgs.targetFolders = targetItems;
            // Raises PCFolderChanged as well, so handlers must read statusChangeType to tell a
            // size change from AllChange.
            eventArgs.changeType = FolderStatusChangedType.SizeChagne;

            Thread changedFolderSize = null;
            try
            {
                changedFolderSize = new Thread(ChangedFolderSizeNoticeThread);
                changedFolderSize.Name = "SyncNotify - ChangedFolderSizeNoticeThread";
            }
            catch (Exception ex)
            {
                Logging.Error(className, "ChangedFolderSizeNotice", String.Empty, ex);
                return;
            }
            if (changedFolderSize != null)
            {
                changedFolderSize.IsBackground = true;
                changedFolderSize.Start(eventArgs);
            }
        }

        private void ChangedFolderSizeNoticeThread(object param)
        {
            FolderStatusChangedEventArgs eventArgs = param as FolderStatusChangedEventArgs;
            if (eventArgs == null)
            {
                return;
            }
            // Shares the enabled check and invoke with ChangedFolderNoticeThread.
            if (FileOperation.Instance.IsEnablePCFolderChangedEvent())
            {
                FileOperation.Instance.PCFolderChangedInvoke(eventArgs);
            }
        }

        internal void ChangedDeviceFolderSizeNotice(List<FolderReference> targetItems, DSS.DeviceOperation.Device targetDevice)
        {
            DeviceFolderStatusChangedEventArgs eventArgs = new DeviceFolderStatusChangedEventArgs();
            // targetItems goes to the handler by reference, as in the other notices.
            eventArgs.targetFolders = targetItems;
            eventArgs.changeType = FolderStatusChangedType.SizeChagne;

            // All fields are written before Start, so the worker thread sees them;
            // targerMediaSetting is not set, so TargetMediaSetting returns its default.
            eventArgs.targetDevice = targetDevice;

            Thread changedFolderSize = null;
            try
            {
                changedFolderSize = new Thread(ChangedDeviceFolderSizeNoticeThread);
                changedFolderSize.Name = "SyncNotify - ChangedDeviceFolderSizeNoticeThread";
            }
            catch (Exception ex)
            {
                Logging.Error(className, "ChangedDeviceFolderSizeNotice", String.Empty, ex);
                return;
            }
            if (changedFolderSize != null)
            {
                changedFolderSize.IsBackground = true;
                changedFolderSize.Start(eventArgs);
            }
        }

        private void ChangedDeviceFolderSizeNoticeThread(object param)
        {
            DeviceFolderStatusChangedEventArgs eventArgs = param as DeviceFolderStatusChangedEventArgs;
            if (eventArgs == null)
            {
                return;
            }
            // Device folder changes use their own event, separate from PCFolderChanged.
            if (FileOperation.Instance.IsEnableDeviceFolderChangedEvent())
            {
                FileOperation.Instance.DeviceFolderChangedInvoke(eventArgs);
            }
        }

        internal void ChangedItemNotice()
        {
            // No event argument object is built; the worker thread asks the processor to notify
            // all work items itself.
            Thread changedItem = null;
            try
            {
                changedItem = new Thread(ChangedItemNoticeThread);
                changedItem.Name = "SyncNotify - ChangedItemNoticeThread";
            }
            catch (Exception ex)
            {
                Logging.Error(className, "ChangedItemNotice", String.Empty, ex);
                return;
            }
            if (changedItem != null)
            {
                changedItem.IsBackground = true;
                // Start without an argument matches the parameterless ChangedItemNoticeThread.
                changedItem.Start();
            }
        }

        private void ChangedItemNoticeThread()
        {
            // Runs on the background thread, so NotifyAllWorkItems and any events it raises happen
            // off the caller's thread.
            FileOperation.Instance.Processor.NotifyAllWorkItems(); 
        }
    }
}
