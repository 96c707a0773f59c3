/*
 * Tracks in-flight request handlers by task id and runs their post-processing on a bounded task
 * queue. AddThread registers a handler. AddPostprocessQueue schedules its post-step, which removes
 * the entry afterwards. WaitExecutingRequest cancels and waits on everything still registered,
 * then clears the table. The dictionary is shared across threads, so every access goes through
 * SyncObj.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Minoza.Audio.WCSCore.Communication;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Communication
{
    class ThreadManager:IDisposable
    {
        /// <summary>
        /// Built once when the type is first used. The constructor applies the thread-pool minimum
        /// and starts the queue.
        /// </summary>
        private static readonly ThreadManager SingleInstance = new ThreadManager();

        private Dictionary<int, WCSCommunicationHandler> ManagedThread = new Dictionary<int, WCSCommunicationHandler>();

        private object SyncObj = new object();

        private TaskQueue postprocessQueue;

        internal static ThreadManager Instance
        {
            get
            {
                return SingleInstance;
            }
        }

        private ThreadManager()
        {
            SetWokerThreadsNum();
            StartPostprocessQueue();
        }

        public void Dispose()
        {
            if (postprocessQueue != null)
            {
                postprocessQueue.Dispose();
                postprocessQueue = null;
            }
        }

        public void Create()
        {
            // Nothing
        }

        private void SetWokerThreadsNum()
        {
            // A value of zero leaves the thread pool's own minimum untouched.
            int minWorkerThreads = SettingsManager.Instance.WokerThreadsNum;

            if (minWorkerThreads != 0)
            {
                // Only the worker minimum is changed. The current I/O completion minimum is read
                // back so it can be passed through unchanged.
                ThreadPool.GetMinThreads(out int worker, out int com);
                ThreadPool.SetMinThreads(minWorkerThreads, com);
            }
        }

        private void StartPostprocessQueue()
        {
            // Start Task Queue
            if (postprocessQueue == null)
            {
                // Uses half the processors, at least one. For example, 8 processors give 4
                // concurrent post-steps, while 1 processor gives 0, which becomes 1.
                int concurrency = Environment.ProcessorCount / 2;
                postprocessQueue = new TaskQueue(concurrency < 1 ? 1 : concurrency);
            }
        }

        #region Thread management mechanism
        internal void AddThread(int taskId, WCSCommunicationHandler request)
        {
            Logger.LogDebug(System.Reflection.MethodBase.GetCurrentMethod(), "AddThread. taskId={0}", taskId);

            try
            {
                lock (SyncObj)
                {
                    // Dictionary.Add throws on a duplicate task id. The exception is logged, and
                    // the handler already stored for that id stays.
                    ManagedThread.Add(taskId, request);
                }
            }
            catch (Exception e)
            {
                Logger.LogWarn(System.Reflection.MethodBase.GetCurrentMethod(), "Thread registration failed.", e);
            }
        }

        internal void RemoveThread(int taskId)
        {
            Logger.LogDebug(System.Reflection.MethodBase.GetCurrentMethod(), "RemoveThread. taskId={0}", taskId);

            try
            {
                lock (SyncObj)
                {
                    if (ManagedThread.ContainsKey(taskId))
                    {
                        ManagedThread.Remove(taskId);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogWarn(System.Reflection.MethodBase.GetCurrentMethod(), "Thread deletion failed.", e);
            }
        }

        internal void AddPostprocessQueue(int taskId)
        {
            // Recreates the queue if Dispose had released it.
            StartPostprocessQueue();

            bool registered;
            lock (SyncObj)
            {
                registered = ManagedThread.ContainsKey(taskId);
            }

            // Ids that were never registered, or were already removed, get no post-step at all.
            if (registered)
            {
                postprocessQueue.AddTask(() =>
                {
                    WCSCommunicationHandler req;
                    // The handler is looked up again when the task runs, because
                    // WaitExecutingRequest may have cleared the table in between.
                    lock (SyncObj)
                    {
                        ManagedThread.TryGetValue(taskId, out req);
                    }

                    // Post-processing runs only for handlers whose request passed validation. The
                    // entry is removed afterwards either way.
                    if (req != null && req.IsValidRequest)
                    {
                        Logger.LogDebug(System.Reflection.MethodBase.GetCurrentMethod(), "ExecutePostprocess. taskId={0}", taskId);
                        // Execute postprocess
                        req.ExecutePostprocess();
                    }

                    // Remove Task
                    RemoveThread(taskId);
                });
            }
        }

        internal void WaitExecutingRequest(uint timeout)
        {
            System.Threading.Tasks.Task[] tasks;

            lock (SyncObj)
            {
                // Returns at once when nothing is registered, so nothing is cancelled or waited
                // on.
                if (ManagedThread.Count == 0)
                {
                    return;
                }

                tasks = new System.Threading.Tasks.Task[ManagedThread.Count];
                int index = 0;

                foreach (WCSCommunicationHandler d in ManagedThread.Values)
                {
                    if (d != null)
                    {
                        // A zero timeout means waiting without limit and without cancelling. Any
                        // positive timeout first asks each command to cancel.
                        if (timeout > 0)
                        {
                            d.CancelCommand();
                        }
                        tasks[index] = d.taskInstance;
                        index++;
                    }
                }
            }

            try
            {
                // The wait limit is half the timeout, by integer division: 3001 ms gives 1500 ms.
                // Zero maps to -1 ms, which Task.WaitAll treats as infinite.
                double tTime = timeout == 0 ? -1d : timeout / 2;

                if (!System.Threading.Tasks.Task.WaitAll(tasks, TimeSpan.FromMilliseconds(tTime)))
                {
                    Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Timed out waiting for thread processing.");
                }
            }
            catch (Exception e)
            {
                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Failure waiting for thread processing completion.", e);
            }
            finally
            {
                lock (SyncObj)
                {
                    // The table is emptied whether the wait finished, timed out or threw, so later
                    // post-steps find no handler.
                    ManagedThread.Clear();
                }
            }
        }
        #endregion
    }
}
