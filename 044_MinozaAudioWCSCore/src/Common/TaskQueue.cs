using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// Runs queued work in order of arrival on a fixed number of background threads. Dispose stops
    /// taking new work; what is queued still runs.
    /// </summary>
    public sealed class TaskQueue : IDisposable
    {
        private readonly BlockingCollection<Action> tasks = new BlockingCollection<Action>();

        public TaskQueue(int concurrency)
        {
            for (int i = 0; i < concurrency; i++)
            {
                Thread worker = new Thread(Run);
                worker.IsBackground = true;
                worker.Name = "WCS - Postprocess " + i;
                worker.Start();
            }
        }

        public void AddTask(Action task)
        {
            tasks.Add(task);
        }

        private void Run()
        {
            foreach (Action task in tasks.GetConsumingEnumerable())
            {
                // A failing task must not end its worker.
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, e);
                }
            }
        }

        public void Dispose()
        {
            tasks.CompleteAdding();
        }
    }
}
