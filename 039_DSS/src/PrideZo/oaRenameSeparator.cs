/*
 * Separator placed between rename elements: none (0), or space, hyphen, period and underscore
 * numbered 1 to 4.
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaRenameSeparator")]
    public enum oaRenameSeparator
    {
        OA_RENAME_SEPARATOR_NONE = 0,

        OA_RENAME_SEPARATOR_SPACE = 1,

        OA_RENAME_SEPARATOR_HYPHEN = 2,

        OA_RENAME_SEPARATOR_PERIOD = 3,

        OA_RENAME_SEPARATOR_UNDERSCORE = 4,
    }
}
