using System;

namespace RichTextFormat
{
    /// <summary>
    /// This class is designed to help in locating a specific area of the document, we use this information for
    /// inserting comments at a specific location in the document, based on the currently selected text
    /// we then insert the comment in its logical location. The idea is that we have group pairs of { }
    /// this class helps in mapping those pairs.
    /// </summary>
    public class RichTextDocumentLayoutMap
    {
        private string _strBuffer;
        private DocumentPartition _rootPartition;

        public RichTextDocumentLayoutMap()
        {
            _rootPartition = new DocumentPartition();

        }

        /// <summary>
        /// Builds the partition tree from brace positions. Each unescaped '{' opens a child of the current
        /// partition and becomes current, and each unescaped '}' sets its end and returns to the parent.
        /// Braces are expected to balance. The root spans indices 0 to Length - 1.
        /// </summary>
        public void Build(string strRtfBuffer)
        {
            _strBuffer = strRtfBuffer;
            _rootPartition.StartIndex = 0;
            _rootPartition.EndIndex = _strBuffer.Length - 1;

            DocumentPartition currentPartition = _rootPartition;

            int nIndex = -1;

            int nCounter1 = 0;
            int nOpenCount = 0;
            int nCloseCount = 0;


            while (true)
            {
                // The search starts one past the last brace found, so each brace is visited once.
                // Starting from -1 makes the first search begin at 0.
                nIndex = _strBuffer.IndexOfAny(new char[] { '{', '}' }, nIndex + 1);
                if (nIndex < 0)
                    break;
                if (IsEscaped(nIndex))
                    continue;

                if (_strBuffer[nIndex] == '{')
                {
                    nCounter1++;
                    nOpenCount++;

                    DocumentPartition pSubPartition = new DocumentPartition();
                    pSubPartition.StartIndex = nIndex;
                    currentPartition.AddSubPartition(pSubPartition);
                    currentPartition = pSubPartition;
                }
                else if (_strBuffer[nIndex] == '}')
                {
                    nCounter1--;
                    nCloseCount++;

                    currentPartition.EndIndex = nIndex;
                    currentPartition = currentPartition.Parent;
                }
            }
        }

        /// <summary>
        /// Returns the innermost partition whose range holds the index, or null when it lies
        /// outside the root. EndIndex is exclusive here, so for "{a}" index 1 is found but index 2
        /// is not.
        /// </summary>
        public DocumentPartition LocatePartition(int nIndex)
        {
            return GetPartition_Recursive(nIndex, _rootPartition);
        }

        private bool IsEscaped(int nIndex)
        {
            int nSlashes = 0;
            for (int i = nIndex - 1; i >= 0 && _strBuffer[i] == '\\'; i--)
                nSlashes++;
            return (nSlashes % 2) == 1;
        }

        private bool CheckSubPartitions(int nIndex, DocumentPartition partition)
        {
            bool bFound = false;

            for (int nSub = 0; nSub < partition.GetNumSubPartitions(); nSub++)
            {
                if (partition.GetSubPartition(nSub).Contains(nIndex))
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Descends only when some sub-partition Contains the index; otherwise the current
        /// partition is the deepest match.
        /// </summary>
        private DocumentPartition GetPartition_Recursive(int nIndex, DocumentPartition currPartition)
        {
            DocumentPartition targetPartition = null;

            if (nIndex >= currPartition.StartIndex && nIndex < currPartition.EndIndex)
            {
                if (CheckSubPartitions(nIndex, currPartition) == false)
                {
                    targetPartition = currPartition;
                }
                else
                {
                    for (int nSub = 0; nSub < currPartition.GetNumSubPartitions(); nSub++)
                    {
                        targetPartition = GetPartition_Recursive(nIndex, currPartition.GetSubPartition(nSub));
                        if (targetPartition != null)
                            break;
                    }
                }
            }

            return targetPartition;
        }

        private DocumentPartition LocateFirstNodeRecursive(int nIndex, DocumentPartition currNode)
        {
            DocumentPartition targetNode = null;
            if (nIndex >= currNode.StartIndex && nIndex < currNode.EndIndex)
            {
                for (int nSub = 0; nSub < currNode.GetNumSubPartitions(); nSub++)
                {
                    LocateFirstNodeRecursive(nIndex, currNode.GetSubPartition(nSub));
                }
            }

            return targetNode;
        }
    }
}
