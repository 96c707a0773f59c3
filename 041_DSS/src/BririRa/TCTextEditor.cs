/*
 * Declares the abstract text-editor type, which carries only a window handle property, and the
 * concrete editor that the component factory constructs.
 */
using System;

namespace BririRa
{
    /// <summary>
    /// TextEditor에서 사용하는 기본 기능
    /// </summary>
    public abstract class TCTextEditor
    {
        #region ..Properties

        public IntPtr Handle { get; set; }

        #endregion
    }

    class TCEditorImpl : TCTextEditor
    {
        #region ..Constructor

        public TCEditorImpl( IntPtr handle )
        {
            
        }

        #endregion
    }
}
