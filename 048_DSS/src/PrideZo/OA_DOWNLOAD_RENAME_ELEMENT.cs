/*
 * Describes one download rename element as nineteen single-byte fields packed back to back, so the
 * native view is exactly 19 bytes in declaration order. Reordering, adding or widening any field
 * shifts every later offset.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace PrideZo
{
  /// <summary>
  /// TypeIdentifier makes the runtime treat this struct as equivalent to any other type that
  /// carries the same scope GUID and name.
  /// </summary>
  [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.OA_DOWNLOAD_RENAME_ELEMENT")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_DOWNLOAD_RENAME_ELEMENT
  {
    public byte ren_fileName;

    public byte ren_authorId;

    public byte ren_workTypeId;

    public byte ren_jobNumber;

    public byte ren_priority;

    public byte ren_priorityLevel;

    public byte ren_createdDate;

    public byte ren_completedDate;

    public byte ren_downloadedDate;

    public byte ren_optionItem1;

    public byte ren_optionItem2;

    public byte ren_optionItem3;

    public byte ren_optionItem4;

    public byte ren_optionItem5;

    public byte ren_optionItem6;

    public byte ren_optionItem7;

    public byte ren_optionItem8;

    public byte ren_optionItem9;

    public byte ren_optionItem10;
  }
}
