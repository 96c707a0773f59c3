/*
 * Converts a native player status code, which arrives as a signed int, into a DSS ResultCode. The
 * switch keeps no state. Each listed code maps to one fixed result, several codes share a result,
 * and any code not listed becomes ResultCode.FAIL.
 */
using ResultCode = DSS.ResultCode;
using OptionManagement;

namespace DSS.PlayerLib
{
    /// <summary>
    /// Audio Player Errors
    /// </summary>
    internal class ApError
    {
        /// <summary>
        /// A pure lookup: the same input always gives the same ResultCode, and no input throws,
        /// because the default branch takes every value the cases do not name.
        /// </summary>
        public static ResultCode ToResultCode(int error)
        {
            ResultCode result;

            // Casting to uint lets negative inputs match the hexadecimal labels. For example
            // (int)0x80004005 arrives as -2147467259, turns back into 0x80004005 here and gives
            // FAIL.
            switch ((uint)error)
            {
                case Constant.S_OK:
                    result = ResultCode.SUCCESS;
                    break;
                case Constant.S_FALSE:
                    result = ResultCode.SUCCESS_FALSE;
                    break;
                case Constant.E_INVALIDARG:
                    result = ResultCode.INVALID_ARGUMENT;
                    break;
                case Constant.E_POINTER:
                    result = ResultCode.INVALID_POINTER;
                    break;
                case 0x80004004:                            // E_ABORT
                    result = ResultCode.ABORT;
                    break;
                // These codes are not told apart: each one gives FAIL, the same result as the
                // default branch.
                case 0x8000000A:                            // E_PENDING
                case 0x80004001:                            // E_NOTIMPL
                case Constant.E_NOINTERFACE:
                case 0x80004005:                            // E_FAIL
                case 0x8000FFFF:                            // E_UNEXPECTED
                case 0x80070005:                            // E_ACCESSDENIED
                case Constant.E_HANDLE:
                case Constant.E_OUTOFMEMORY:
                    result = ResultCode.FAIL;
                    break;

                // The grouping of the 0xA0001xxx codes below is the only mapping this class has
                // for them. A native code that gets no label of its own here falls through to
                // FAIL.
                case 0xA0001001:
                    result = ResultCode.PLAYER_NOT_INITIALIZED;
                    break;
                case 0xA0001002:
                case 0xA000100E:
                case 0xA000100F:
                case 0xA0001012:
                case 0xA0001013:
                    result = ResultCode.PLAYER_FILE_FORMAT_INVALID;
                    break;
                case 0xA0001003:
                    result = ResultCode.PLAYER_FILE_NOT_FOUND;
                    break;
                case 0xA0001004:
                    result = ResultCode.PLAYER_FILE_ACCESS_DENIED;
                    break;
                case 0xA0001005:
                case 0xA0001011:
                    result = ResultCode.PLAYER_FILE_OPEN_FAILED;
                    break;
                case 0xA0001006:
                case 0xA0001007:
                    result = ResultCode.PLAYER_FILE_WRITE_FAILED;
                    break;
                case 0xA0001008:
                    result = ResultCode.PLAYER_DISK_FULL;
                    break;
                case 0xA0001009:
                case 0xA000100A:
                    result = ResultCode.PLAYER_FILE_READ_FAILED;
                    break;
                case 0xA000100B:
                    result = ResultCode.PLAYER_BUFFERS_OUTSTANDING;
                    break;
                case 0xA000100D:
                case 0xA0001015:
                    result = ResultCode.NO_DATA;
                    break;
                case 0xA0001010:
                    result = ResultCode.PLAYER_NOT_SUPPORTED;
                    break;
                case 0xA0001101:
                    result = ResultCode.PLAYER_DEVICE_ERROR;
                    break;
                case 0xA000100C:
                case 0xA0001014:
                case 0xA0001016:
                case 0xA0001102:
                case 0xA0001103:
                case 0xA0001201:
                case 0xA0001202:
                    result = ResultCode.PLAYER_FATAL;
                    break;
                default:
                    result = ResultCode.FAIL;
                    break;
            }

            return result;
        }

    }
}
