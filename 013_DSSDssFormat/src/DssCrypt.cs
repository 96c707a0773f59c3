/*
 * Wraps the DssFormatWrapper encrypt and decrypt calls as static methods that return
 * DssHeaderResult.ErrorFail when the wrapper throws, instead of letting the exception propagate.
 */
namespace DSS.DssFormat
{
    #region DssCrypt
    public sealed class DssCrypt
    {
        /// <summary>
        /// Private so no instance can be created; callers use only the static methods.
        /// </summary>
        private DssCrypt()
        {
            
        }
        
        /// <summary>
        /// Passes every argument unchanged to DssFormatWrapper.DssEncryptW and returns its result.
        /// </summary>
        public static DssHeaderResult EncryptFile(
            string dest,
            string source,
            string password,
            DssProgressFunc callback,
            int param)
        {
            // Remains the return value if the wrapper call throws, because the empty catch leaves
            // it untouched.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            
            try
            {
                result = DssFormatWrapper.DssEncryptW(
                    dest,
                    source,
                    password,
                    callback,
                    param);
            }
            catch
            {
            }
            
            return result;
        }
        
        public static DssHeaderResult DecryptFile(
            string dest,
            string source,
            string password,
            DssProgressFunc callback,
            int param
            )
        {
            // Same fallback as in EncryptFile: returned whenever DssDecryptW throws.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            
            try
            {
                result = DssFormatWrapper.DssDecryptW(dest, source, password, callback, param);
            }
            catch
            {
            }
            
            return result;
        }
    } /// END OF DssCrypt CLASS
    #endregion
}
