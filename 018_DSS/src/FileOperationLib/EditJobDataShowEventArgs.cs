/*
 * Tells a handler whether the job data edit dialog should be shown; the flag is fixed at
 * construction.
 */
using System;

namespace DSS.FileOperationLib
{
    public class EditJobDataShowEventArgs : EventArgs
    {
        private bool show;

        public EditJobDataShowEventArgs(bool showDialog)
        {
            show = showDialog;
        }

        public bool Show { get { return show ; } }
    }
}
