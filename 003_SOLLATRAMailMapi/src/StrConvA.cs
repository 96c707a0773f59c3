/*
 * Declares an empty sealed class with only a public parameterless constructor.
 */
namespace SOLLATRA.Mail.Mapi
{
    sealed class StrConvA
    {
	public StrConvA()
	{ 
	}
    };
}
