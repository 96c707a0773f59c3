/*
 * Serves glossary strings with regex escape sequences like \n turned into real characters by
 * Regex.Unescape.
 */
using System.Text.RegularExpressions;

namespace GlossaryLibForLauncher
{
    public class VelvodorDataEscCodeCnv : VelvodorDataKeep, IGlossary
    {

        public VelvodorDataEscCodeCnv()
        {
        }

        public string GetDataString(int nId)
        {
            return Regex.Unescape(GetData(nId));
        }

    }
}
