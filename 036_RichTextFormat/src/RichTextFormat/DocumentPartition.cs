/*
 * A tree node that describes a range of character indexes, with child partitions and a link back
 * to its parent. AddSubPartition sets the child's Parent, so children added that way can walk
 * upward.
 */
using System;
using System.Collections.Generic;

namespace RichTextFormat
{
    public class DocumentPartition
    {
        private int _nStartIndex;
        private int _nEndIndex;
        private List<DocumentPartition> _lstSubPartitions;
        private DocumentPartition _parentNode;

        public DocumentPartition()
        {
            _lstSubPartitions = new List<DocumentPartition>();
        }

        public int StartIndex
        {
            get
            {
                return _nStartIndex;
            }
            set
            {
                _nStartIndex = value;
            }
        }

        public int EndIndex
        {
            get
            {
                return _nEndIndex;
            }
            set
            {
                _nEndIndex = value;
            }
        }


        public DocumentPartition Parent
        {
            get
            {
                return _parentNode;
            }
            set
            {
                _parentNode = value;
            }
        }


        /// <summary>
        /// Sub-partitions are kept in the order they were added, which is the order GetSubPartition
        /// indexes.
        /// </summary>
        public void AddSubPartition(DocumentPartition subPartition)
        {
            _lstSubPartitions.Add(subPartition);
            subPartition.Parent = this;
        }

        public DocumentPartition GetSubPartition(int nIndex)
        {
            return _lstSubPartitions[nIndex];
        }

        public int GetNumSubPartitions()
        {
            return _lstSubPartitions.Count;
        }

        /// <summary>
        /// The range is half open: with StartIndex 5 and EndIndex 10, index 9 is inside and 10 is
        /// not.
        /// </summary>
        public Boolean Contains(int nIndex)
        {
            if ((nIndex >= StartIndex) && (nIndex < EndIndex))
                return true;
            return false;
        }

    }
}
