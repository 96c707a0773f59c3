/*
 * Root object of the mail check XML file; its array is null until an entry is added.
 */
using DSS.DSSLogger;
using System.Xml.Serialization;

namespace DSS.TransferOperationLib
{
    public class RecvMailCheckList
    {
        private RecvMailCheck[] _recvMailCheck;
        public RecvMailCheck[] recvMailCheck { get { return _recvMailCheck; } set { _recvMailCheck = value; } }
    }
}
