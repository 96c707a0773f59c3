using System;
using System.Threading;

using DSS.GUIControlLib;
using DSS.UpdateManagerLibrary;
using LogType = DSS.GUIControlLib.Log.LogType;

namespace DSS.App.PlaybackControl
{
    /// <summary>
    /// The data that the running PlaybackControl and a later start of it share. The later start sets
    /// CommandLine, which hands the command line to the running one, and ends; the running one
    /// listens from its first ReceiveCommand handler on until it is disposed, and raises
    /// ReceiveCommand with the received CommandLine on the thread that added the handler. The command
    /// line goes through the session's named pipe "DSSPlayShareData" (049's NamedPipeMethod).
    /// </summary>
    public class PlaybackControlShareData : IDisposable
    {
        // 共有に使う名前付きパイプの名前
        private const string cPIPE_NAME = "DSSPlayShareData";
        // 起動中のPlaybackControlへの接続を試みる時間（ミリ秒）
        private const int cCONNECT_TIMEOUT = 10000;
        // 接続を試みる間隔（ミリ秒）
        private const int cCONNECT_INTERVAL = 100;

        private string commandLine = "";
        private EventHandler receiveCommand;
        private SynchronizationContext context;
        private Thread listener;
        private volatile NamedPipeMethod pipe;
        private volatile bool disposed;

        /// <summary>
        /// コマンドライン。設定すると起動中のPlaybackControlに渡します。
        /// </summary>
        public string CommandLine
        {
            get
            {
                return this.commandLine;
            }
            set
            {
                this.commandLine = value;
                NamedPipeMethod client = new NamedPipeMethod();
                // The running start listens only from its window's creation on.
                for (int waited = 0; !client.ConnectTo(cPIPE_NAME); waited += cCONNECT_INTERVAL)
                {
                    if (waited >= cCONNECT_TIMEOUT)
                    {
                        Log.Output(LogType.RELEASE_ERROR, "PlaybackControlShareData", "CommandLine",
                            "起動中のPlaybackControlに接続できませんでした。");
                        return;
                    }
                    Thread.Sleep(cCONNECT_INTERVAL);
                }
                client.Write(value);
                client.Close();
            }
        }

        /// <summary>
        /// 後から起動されたPlaybackControlのコマンドラインを受け取った
        /// </summary>
        public event EventHandler ReceiveCommand
        {
            add
            {
                this.receiveCommand += value;
                if (this.listener == null)
                {
                    this.context = SynchronizationContext.Current ?? new SynchronizationContext();
                    this.listener = new Thread(Listen);
                    this.listener.Name = "PlaybackControl - Share Data";
                    this.listener.IsBackground = true;
                    this.listener.Start();
                }
            }
            remove
            {
                this.receiveCommand -= value;
            }
        }

        /// <summary>
        /// One later start at a time connects to the pipe and writes its command line.
        /// </summary>
        private void Listen()
        {
            while (!this.disposed)
            {
                NamedPipeMethod server = new NamedPipeMethod();
                if (!server.CreatePipe(cPIPE_NAME))
                {
                    Log.Output(LogType.RELEASE_ERROR, "PlaybackControlShareData", "Listen",
                        "名前付きパイプを作成できませんでした。");
                    return;
                }
                this.pipe = server;
                if (!this.disposed && server.ConnectOpen())
                {
                    string received = server.Read();
                    if (received != null)
                    {
                        this.context.Post(delegate
                        {
                            this.commandLine = received;
                            if (this.receiveCommand != null)
                            {
                                this.receiveCommand(this, EventArgs.Empty);
                            }
                        }, null);
                    }
                }
                server.Close();
            }
        }

        public void Dispose()
        {
            this.disposed = true;
            NamedPipeMethod server = this.pipe;
            if (server != null)
            {
                // ConnectOpen ends when its pipe is closed.
                server.Close();
            }
        }
    }
}
