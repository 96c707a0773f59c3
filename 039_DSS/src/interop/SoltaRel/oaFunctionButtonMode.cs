/*
 * Function button modes numbered 1 (new) through 5 (list), with no zero value.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaFunctionButtonMode
{
	OA_FUNCBUTTON_MODE_NEW = 1,
	OA_FUNCBUTTON_MODE_STOP,
	OA_FUNCBUTTON_MODE_REC,
	OA_FUNCBUTTON_MODE_PLAY,
	OA_FUNCBUTTON_MODE_LIST
}
