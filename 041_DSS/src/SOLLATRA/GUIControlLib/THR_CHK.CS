namespace SOLLATRA.GUIControlLib
{
    internal class WorkflowLoggingInfo
    {
        public int functionEnable = -1;
        public string folderPath = string.Empty;
        public string filePrefix = string.Empty;
        public string fileSuffix = string.Empty;
    }

    internal class WorkflowRouting
    {
        public System.Collections.ArrayList routingRuleList = null;
    }

    internal class WorkflowRoutingRule
    {
        public string folderPath = string.Empty;
        public TargetInfo sender = new TargetInfo();
        public System.Collections.ArrayList mailToReceiverList = new System.Collections.ArrayList();
        public System.Collections.ArrayList mailCcReceiverList = new System.Collections.ArrayList();
        public System.Collections.ArrayList mailBccReceiverList = new System.Collections.ArrayList();
        public System.Collections.ArrayList ftpReceiverList = new System.Collections.ArrayList();
        public string subject = string.Empty;
        public string body = string.Empty;
        public int enableReturnMethod = 0;
        public int returnDocumentSender = 0;
    }

    internal class TargetInfo
    {
        public int notesID = 0;
        public bool isFtpProtocol = false;
        public string address = string.Empty;
        public string adrBookFilePath = string.Empty;
        public string displayName = string.Empty;
        public string entryID = string.Empty;
        public string type = string.Empty;
    }
}
