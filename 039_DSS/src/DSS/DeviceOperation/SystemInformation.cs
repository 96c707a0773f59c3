/*
 * Wraps a recorder's system information. It keeps the device handle, builds a
 * SystemInformationSinceVer3 from the capabilities, settings and recorder information, and relays
 * that object's author ID and active media change notifications to at most one subscriber each.
 * When the device handle is null, the inner object is never created and system3Info stays null.
 * Dispose removes the relayed subscribers and disposes the inner object; the finalizer path only
 * marks the instance as disposed.
 */
using System;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    public class SystemInformation : IDisposable
    {
        private bool                                disposed;

        private IOADvrDevice                        ioaDvr;                                 // IOADvrDevice

        private SystemInformationSinceVer3          system3InfoClass;
        /// <summary>
        /// System information Ver 3
        /// </summary>
        /// <summary>
        /// The settings of the older device manager (olydvmgr), which the recorder SDK's devices do
        /// not open: always null.
        /// </summary>
        public ClassicSystemInformation classicSystemInfo
        {
            get { return null; }
        }

        /// <summary>
        /// Null when the device handle was null at construction, and also after Dispose.
        /// </summary>
        public SystemInformationSinceVer3 system3Info
        {
            get
            {
                return system3InfoClass;
            }
        }

        private string modelName;
        /// <summary>
        /// モデル名（AuthorIDのIDとして使用）
        /// </summary>
        internal string ModelName
        {
            // The getter is private, so code outside this class can set the name but not read it
            // back here.
            private get
            {
                return modelName;
            }
            set
            {
                modelName = value;
                // The name reaches the inner object only if it exists at the time of the call;
                // otherwise the name is kept in this field alone.
                if (system3InfoClass != null)
                {
                    system3InfoClass.ModelName = modelName;
                }
            }
        }

        /// <summary>
        /// SystemInformationコンストラクタ
        /// </summary>
        internal SystemInformation(IOADvrDevice ioaDvr, IOADvrCapabilities2 dvrCapabilities,
                                     IOADvrSettings3 dvrSettings, RecorderInformation recorderInformation)
        {
            // CreateSystem3Info reads this field and checks it for null, so it has to be set
            // before that call.
            this.ioaDvr = ioaDvr;   // ioaDvrは先に取って置きたい

            CreateSystem3Info(dvrCapabilities, dvrSettings, recorderInformation);
        }

        /// <summary>
        /// SystemInformationデストラクタ
        /// </summary>
        ~SystemInformation()
        {
            // Passing false skips the managed cleanup, so only the disposed flag is set.
            Dispose(false);
        }

        /// <summary>
        /// SystemInformation消去処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Managed cleanup has already run, so the finalizer does not need to.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// SystemInformation消去処理
        /// </summary>
        /// <param name="isDisposing">true=通常のDisposeからの場合、false=デストラクタからの場合</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposed)
            {
                if (isDisposing)
                {
                    // After these two calls the relay methods find no handler and forward nothing,
                    // even while the inner object is being disposed.
                    UnsubscribeAuthorIDChangeNotify();
                    UnsubscribeActiveMediaChangeNotify();

                    if (system3InfoClass != null)
                    {
                        system3InfoClass.Dispose();
                        system3InfoClass = null;
                    }
                }

                disposed = true;
            }
        }

        /// <summary>
        /// SystemInformationVer3のインスタンス生成
        /// </summary>
        private void CreateSystem3Info(IOADvrCapabilities2 dvrCapabilities,
                                         IOADvrSettings3 dvrSettings, RecorderInformation recorderInformation)
        {
            // Without a device handle, no inner object is made and the relay handlers are never
            // attached.
            if (ioaDvr == null) { return; }

            // SystemInfomationの初期化
            system3InfoClass = new SystemInformationSinceVer3(ioaDvr, dvrCapabilities, dvrSettings, recorderInformation);

            if (system3InfoClass != null)
            {
                // AuthorID変更通知
                system3Info.SubscribeAuthorIDChangeNotify(this.OnChangeAuthorID);
                // ActiveMediaType変更通知
                system3Info.SubscribeActiveMediaChangeNotify(this.OnChangeActiveMedia);
            }
        }

        #region AuthorIDChangeNotify      
        /// <summary>
        /// AuthorID変更通知イベント
        /// </summary>
        private event Device.DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        /// <summary>
        /// AuthorID変更通知を登録する
        /// </summary>
        /// <param name="function">AuthorIDを変更した時に呼出されるデリゲート</param>
        internal void SubscribeAuthorIDChangeNotify(Device.DelegateAuthorIDChangeNotify function)
        {
            // Only the first delegate is taken; later calls are ignored until the unsubscribe
            // method clears the kept one, so at most one handler is attached at a time.
            if (keepAuthorIDChangeNotify == null)
            {
                keepAuthorIDChangeNotify = function;
                this.AuthorIDChangeNotify += keepAuthorIDChangeNotify;
            }
        }

        //---------------------------------------------------------------------------

        /// <summary>
        /// AuthorID変更通知を削除する
        /// </summary>
        private void UnsubscribeAuthorIDChangeNotify()
        {
            if (keepAuthorIDChangeNotify != null)
            {
                // The kept delegate is what allows the same handler to be removed again.
                this.AuthorIDChangeNotify -= keepAuthorIDChangeNotify;
                keepAuthorIDChangeNotify = null;
            }
        }
        /// <summary>
        /// AuthorID変更通知削除用デリゲート
        /// </summary>
        private Device.DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify;

        /// <summary>
        /// AuthorID変更通知
        /// </summary>
        /// <param name="sender">System.Objectインスタンス</param>
        /// <param name="e">AuthorIDChangeEventArgs（呼出もと情報含む）</param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            // The null check is needed because the private event has no handler before a subscribe
            // call and after an unsubscribe call.
            if (AuthorIDChangeNotify != null)
            {
                // The event is raised again with this instance as sender, so the subscriber sees
                // the SystemInformation object rather than the inner one; the event arguments pass
                // through unchanged.
                this.AuthorIDChangeNotify(this, e);
            }
        }
        #endregion

        #region ActiveMediaChangeNotify
        /// <summary>
        /// ApctiveMediaType変更通知イベント
        /// </summary>
        private event StorageDevice.DelegateChangeActiveMedia ActiveMediaChangeNotify;

        /// <summary>
        /// ActiveMedia変更通知を登録する
        /// </summary>
        /// <param name="function">ActiveMediaTypeを変更した時に呼出されるデリゲート</param>
        internal void SubscribeActiveMediaChangeNotify(StorageDevice.DelegateChangeActiveMedia function)
        {
            // Same single-subscriber rule as the author ID notification: a second delegate is
            // ignored while one is kept.
            if (keepActiveMediaChangeNotify == null)
            {
                keepActiveMediaChangeNotify = function;
                this.ActiveMediaChangeNotify += keepActiveMediaChangeNotify;
            }
        }

        //---------------------------------------------------------------------------

        /// <summary>
        /// ActiveMediaType変更通知を削除する
        /// </summary>
        private void UnsubscribeActiveMediaChangeNotify()
        {
            if (keepActiveMediaChangeNotify != null)
            {
                this.ActiveMediaChangeNotify -= keepActiveMediaChangeNotify;
                keepActiveMediaChangeNotify = null;
            }
        }
        /// <summary>
        /// ActiveMedia変更通知削除用デリゲート
        /// </summary>
        private StorageDevice.DelegateChangeActiveMedia keepActiveMediaChangeNotify;

        /// <summary>
        /// ActiveMedia変更通知
        /// </summary>
        /// <param name="sender">System.Objectインスタンス</param>
        /// <param name="e">ActiveMediaChangeEventArgs（呼出もと情報含む）</param>
        private void OnChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e)
        {
            // Same null check and re-raise as OnChangeAuthorID, with this instance as sender and
            // the original arguments.
            if (ActiveMediaChangeNotify != null)
            {
                this.ActiveMediaChangeNotify(this, e);
            }
        }
        #endregion

    }
}
