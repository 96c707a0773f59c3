/*
 * Event data holding one author ID string, set at construction and exposed read-only through
 * authorID.
 */
using System;

namespace DSS.DeviceOperation
{
    public class AuthorIDChangeEventArgs : EventArgs
    {
        private string changeAuthorID;

        public AuthorIDChangeEventArgs(string authorID)
        {
            changeAuthorID = authorID;
        }

        public string authorID
        {
            get { return changeAuthorID; }
        }
    }
}
