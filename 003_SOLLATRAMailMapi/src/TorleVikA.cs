/*
 * Owns a pointer to an unmanaged mail object and frees it through Module1 routines. Explicit
 * Dispose goes through ReleaseMapi, while the finalizer goes through Disconnect. Each path nulls
 * the pointer, so later calls skip the native work. AddrBookList and the five-argument
 * ShowAddressBook record a new TorleVikExceptionA in m_error and return its ErrType, which the
 * error properties then read. TRACE is defined so the Trace call in Addrlist is compiled in.
 */
#define TRACE

using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Windows.Forms;

using SOLLATRA.Mail;
using SOLLATRA.SOLLATRALogger;
using std;

namespace SOLLATRA.Mail.Mapi
{
  public partial class TorleVikA : IDSSMail, IDSSMailShowAddressDlg, IDisposable {
    private EnumMailType m_eType;
    unsafe private TorleVikApiUnmanageA* m_pMAPI;

    /// <summary>
    /// Last recorded error; GetLatestLibErrorCode, GetLatestLibErrorText and error() read it
    /// without setting it.
    /// </summary>
    private SOLLATRAMailException m_error;
    private ISollatraLog m_logger;

    unsafe void ReleaseMapi() {
      TorleVikApiUnmanageA* ldmail = this.m_pMAPI;

      if (null != ldmail) {
	Module1.xn(ldmail);
	Module1.delete(ldmail);
      };

      this.m_pMAPI = null;
      return;
    }
    void DisconnectMapi()
    {
      this.Disconnect();
    }

    /// <summary>
    /// Runs three Module1 calls on the object and one more on a local copy, then nulls the pointer
    /// and returns zero. If a SOLLATRAMailException is thrown, it is stored and logged and its
    /// ErrType is returned instead. The pointer stays set in that case, because the clearing step
    /// is skipped.
    /// </summary>
    public virtual unsafe EnumSOLLATRAMailResult Disconnect()
    {
      EnumSOLLATRAMailResult r = EnumSOLLATRAMailResult.EnumSOLLATRAMailResultErrUnknown;
      try
      {
	TorleVikApiUnmanageA* ldmail = this.m_pMAPI;

	if (null != ldmail)
	  {
	    Module1.xt(ldmail);
	    Module1.xq(this.m_pMAPI);

	    Module1.xs(this.m_pMAPI);

	    TorleVikApiUnmanageA* ldmail2 = ldmail;
	    void* lpVoid = ldmail2 != null ? Module1.ql(ldmail2, 1u) : null;
	  };

	this.m_pMAPI = null;

	r = 0;
      }
      catch (SOLLATRAMailException e)
      {
	this.m_error = e;
	r = e.ErrType;
	this.m_logger.Error(this.ToString(),
			    MethodBase.GetCurrentMethod().ToString(),
			    String.Format("MailFTP::{0}({1})", e.ErrType, e.LocalError),
			    e);
      }
      return r;
    }

    /// <summary>
    /// The chosen book is only traced; the lookup itself goes to the single-argument Addrlist.
    /// </summary>
    public virtual EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
    {
	System.Diagnostics.Trace.WriteLine(selectaddressbook);
	return this.Addrlist(ref addrlist);
    }

    public virtual EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
    {
      // The out array is set to empty before failing, so callers of this method receive an empty
      // array, not null.
      addrList = new AddressBook[0];

      var nothingError = new TorleVikExceptionA(EnumSOLLATRAMailResult.EnumSOLLATRAMailResultErrException);

      this.m_error = nothingError;
      return nothingError.ErrType;
    }

    public virtual EnumSOLLATRAMailResult ShowAddressBook(uint hWnd, string caption, ref MailAddresses raddrlistTo)
    {
      // Null Cc and Bcc lists are passed on to the full overload.
      MailAddresses addrlistCc = null;
      MailAddresses addrlistBcc = null;
      return this.ShowAddressBook(hWnd, caption, ref raddrlistTo, ref addrlistCc, ref addrlistBcc);
    }

    /// <param name="raddrlistTo">宛先に表示するアドレス</param>
    /// <param name="raddrlistCc">Cc に入れるアドレス</param>
    /// <param name="raddrlistBcc">Bcc アドレス</param>
    public virtual EnumSOLLATRAMailResult ShowAddressBook(uint hWnd, string caption, ref MailAddresses raddrlistTo,
						     ref MailAddresses raddrlistCc, ref MailAddresses raddrlistBcc)
    {
      // The address book dialog is reported as unsupported through the stored error.
      var nothingError = new TorleVikExceptionA(EnumSOLLATRAMailResult.EnumSOLLATRAMailResultErrException);

      this.m_error = nothingError;
      return nothingError.ErrType;
    }

    public virtual int GetLatestLibErrorCode
    {
      get
      {
	return this.m_error.LocalError;
      }
    }

    public virtual string GetLatestLibErrorText
    {
	get
	{
	    return this.m_error.GetLatestLibErrorText;
	}
    }

    public virtual SOLLATRAMailException error()
    {
      return this.m_error;
    }

	    [HandleProcessCorruptedStateExceptions]
	    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool isExplicitDispose)
	    {
	      // Explicit disposal frees the object; the finalizer path disconnects it instead.
	      if (isExplicitDispose)
	      {
	    	this.ReleaseMapi();
	      }
	      else
	      {
		this.DisconnectMapi();
	      }
	    }

	    public void Dispose()
	    {
		this.Dispose(true);
                // Stops the finalizer from running the Disconnect path after the object was
                // released.
                GC.SuppressFinalize(this);
            }

	    ~TorleVikA()
	    {
		this.Dispose(false);
	    }
  }
}
