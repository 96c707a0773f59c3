/*
 * Holds file metadata: three timestamps, 64-bit sizes so files larger than 4 GB fit, and a 32-bit
 * attributes value, all packed without padding.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace interop.SoltaRel
{
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct OA_FILEPROPERTY
  {
    public DateTime creationTime;

    public DateTime lastAccessTime;

    public DateTime lastWriteTime;

    public ulong fileSize;

    public ulong fileSizeOnDisk;

    public uint fileAttributes;
  }
}
