/*
 * Same lookup as VelvodorDataKeep, but each text has its Regex escape sequences turned into the
 * characters they stand for.
 */
using System.Text.RegularExpressions;

namespace GlossaryLibrary
{
    public class VelvodorDataEscCodeCnv : VelvodorDataKeep, IGlossaryApi
    {
        public VelvodorDataEscCodeCnv()
            : base()
        {
        }

        /// <summary>
        /// Because the class lists IGlossaryApi again, interface calls reach this method. Calls
        /// made through a VelvodorDataKeep reference still reach the base version, which does not
        /// unescape.
        /// </summary>
        public new string GetDataString(int nId)
        {
            return Regex.Unescape(base.GetData(nId));
        }
    }
}
