/*
 * Mail exception that adds a local error number and, in one constructor, a message copied from a
 * native string object. The constructor that takes only a result code gets its local error from
 * GetLastError, which returns zero.
 */
using System.Security.Permissions;
using SOLLATRA.Mail;

namespace SOLLATRA.Mail.Mapi
{
    internal sealed class TorleVikExceptionA : SOLLATRAMailException
    {
	public unsafe TorleVikExceptionA(EnumSOLLATRAMailResult eErr, int hRes, std.az* errorMsg)
	    : base(eErr)
	{
	    this.m_localerror = hRes;
	    sbyte* LpBuffer;
	    // The value at byte offset 20 decides whether the first field points to the characters or
	    // the object holds them itself.
	    if (16u <= *(uint*)((byte*)errorMsg + 20)) {
		LpBuffer = *(sbyte**)errorMsg;
	    }
	    else {
		LpBuffer = (sbyte*)errorMsg;
	    };
	    this.m_errMessage = new string(LpBuffer);
	    return;
	}

	public TorleVikExceptionA(EnumSOLLATRAMailResult eErr, int hRes)
	    : base(eErr)
	{
	    this.m_localerror = hRes;
	    return;
	}

	public TorleVikExceptionA(EnumSOLLATRAMailResult eErr)
	    : base(eErr) {
	    this.m_localerror = (int)this.GetLastError();
	    return;
	}

	uint GetLastError() {
	    return 0;
	}
    }
}
