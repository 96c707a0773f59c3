// Stand-in for DirectShow's file source filter (quartz.dll's File Source (Async.), which does not
// exist here): the file whose audio the graph plays.
using System;

namespace DirectShow
{
    public class AsyncReader : BaseFilter
    {
        internal AsyncReader(string fileName)
            : base(new Guid("E436EBB5-524F-11CE-9F53-0020AF0BA770"), fileName ?? "File Source (Async.)", false, true)
        {
            FileName = fileName;
        }

        internal string FileName { get; private set; }
    }
}
