using System.Runtime.InteropServices;
using System.Text;

namespace DSS.DssFormat
{
    /// <summary>
    /// Implement DssOperator.dll C# wrapper.
    /// </summary>
    internal class DssFormatWrapper
    {
        #region NativeMethods

        internal static class NativeMethods
        {
            /// <summary>
            /// Bound by export name, so renaming this C# method breaks the lookup; the import and
            /// the wrapper must keep the same name.
            /// </summary>
            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssHeaderInitialize();

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssHeaderFinalize();

            [DllImport("DssOperator.dll", CharSet = CharSet.Unicode)]
            public static extern DssHeaderResult DssOpenFileW(out uint handle, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssCloseFile(uint handle);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetHeaderInfo(uint handle, out DSSHEADERINFO info);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetHeaderInfo(uint handle, ref DSSHEADERINFO info);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetOptionalHeaderInfo(uint handle, out DSSOPTIONALINFO optional);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetOptionalHeaderInfo(uint handle, ref DSSOPTIONALINFO optional);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetFileFormat(uint handle, out uint format);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetEncryptStatus(uint handle, out uint encrypt);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetLicenseID(uint handle, out uint licenseId);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetAuthorID(uint handle, [MarshalAs(UnmanagedType.LPStr)] StringBuilder authorId);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetAuthorID(uint handle, [In][MarshalAs(UnmanagedType.LPStr)] string authorId);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetTypistID(uint handle, [MarshalAs(UnmanagedType.LPStr)] StringBuilder typistId);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetTypistID(uint handle, [In][MarshalAs(UnmanagedType.LPStr)] string typistId);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetJobNumber(uint handle, out uint number);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetJobNumber(uint handle, uint number);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetObjectWord(uint handle, out uint _object);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetObjectWord(uint handle, uint _object);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetProcessWord(uint handle, out uint process);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetProcessWord(uint handle, uint process);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetStatusWord(uint handle, out uint status);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetStatusWord(uint handle, uint status);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetPriorityLevel(uint handle, out uint level);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetPriorityLevel(uint handle, uint level);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetRecStartDateTime(uint handle, out DSSTIME time);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetRecEndDateTime(uint handle, out DSSTIME time);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetRecEndDateTime(uint handle, ref DSSTIME time);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetRecTimeLength(uint handle, out uint length);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetRecTimeLength(uint handle, uint length);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetIndexMarkCapacity(uint handle, out uint capacity);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetIndexMarks(uint handle, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] indexmarks, out uint count, uint max);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetIndexMarks(uint handle, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] indexmarks, uint count);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssInsertIndexMark(uint handle, uint position);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssDeleteIndexMark(uint handle, uint position);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetAttributeFlag(uint handle, out uint flag);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetAttributeFlag(uint handle, uint flag);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetWorkTypeID(uint handle, [MarshalAs(UnmanagedType.LPStr)] StringBuilder worktypeId);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetWorkTypeID(uint handle, [In][MarshalAs(UnmanagedType.LPStr)] string worktypeId);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetQuality(uint handle, out uint quality);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetQualityDetail(uint handle, out DSSQUALITYDETAIL detail);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetDssStatus(uint handle, out uint status);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetDssStatus(uint handle, uint status);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetPriorityStatus(uint handle, out uint priority);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetPriorityStatus(uint handle, uint priority);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetPlaybackPosition(uint handle, out uint position);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetPlaybackPosition(uint handle, uint position);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetNotes(uint handle, [MarshalAs(UnmanagedType.LPStr)] StringBuilder notes);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetNotes(uint handle, [In][MarshalAs(UnmanagedType.LPStr)] string notes);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetOptionItemCapacity(uint handle, out uint capacity);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssGetOptionItems(uint handle, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] DSSOPTIONITEM[] items, out uint count, uint max);

            [DllImport("DssOperator.dll", CharSet = CharSet.Ansi)]
            public static extern DssHeaderResult DssSetOptionItems(uint handle, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] DSSOPTIONITEM[] items, uint count);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetVerbalCommentCapacity(uint handle, out uint capacity);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssGetVerbalComments(uint handle, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] DSSVERBALCOMMENT[] comments, out uint count, uint max);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssSetVerbalComments(uint handle, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] DSSVERBALCOMMENT[] comments, uint count);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssInsertVerbalComment(uint handle, ref DSSVERBALCOMMENT comment);

            [DllImport("DssOperator.dll")]
            public static extern DssHeaderResult DssDeleteVerbalComment(uint handle, uint position);

            /// <summary>
            /// Bound by export ordinal, not by name, so the C# method name can change freely. The
            /// ordinal must match the one the native library exports, or the call resolves to
            /// another function or fails to load.
            /// </summary>
            [DllImport("DssOperator.dll", EntryPoint = "#85")]
            public static extern DssHeaderResult DssGetAutoVoiceRecognition(uint handle, out uint enables);

            /// <summary>
            /// Also bound by ordinal, and marshals the origin as a UTF-16 string even though the
            /// other string imports use single-byte ANSI text. A null origin reaches native code as
            /// a null pointer.
            /// </summary>
            [DllImport("DssOperator.dll", CharSet = CharSet.Unicode, EntryPoint = "#67")]
            public static extern DssHeaderResult DssNewHeaderW(uint handle, [In][MarshalAs(UnmanagedType.LPWStr)] string origin);

            [DllImport("DssOperator.dll", CharSet = CharSet.Unicode)]
            public static extern DssHeaderResult DssEncryptW([In][MarshalAs(UnmanagedType.LPWStr)] string dest, [In][MarshalAs(UnmanagedType.LPWStr)] string source, [In][MarshalAs(UnmanagedType.LPWStr)] string password, DssProgressFunc callback, int param);

            [DllImport("DssOperator.dll", CharSet = CharSet.Unicode)]
            public static extern DssHeaderResult DssDecryptW([In][MarshalAs(UnmanagedType.LPWStr)] string dest, [In][MarshalAs(UnmanagedType.LPWStr)] string source, [In][MarshalAs(UnmanagedType.LPWStr)] string password, DssProgressFunc callback, int param);
        }
        #endregion

        #region Structures

        /// <summary>
        /// Pack = 1 removes all padding, so the managed layout must match the native struct byte
        /// for byte. The struct has no CharSet, so C# uses the ANSI default and each ByValTStr
        /// character takes one byte. The total is 4 + 17 + 17 + 5*4 + 2*12 + 4 + 4 + 32*4 + 4 = 222
        /// bytes. Reordering, adding or resizing any field shifts every field after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSHEADERINFO
        {
            public uint LicenseID;

            /// <summary>
            /// Seventeen bytes hold 16 ANSI characters plus the terminator. A longer value is cut
            /// to fit when marshaled into native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string AuthorID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string TypistID;

            public uint JobNumber;

            public uint ObjectWord;

            public uint ProcessWord;

            public uint StatusWord;

            public uint PriorityLevel;

            public DSSTIME RecStartDateTime;

            public DSSTIME RecEndDateTime;

            public uint RecTimeLength;

            public uint IndexMarkCapacity;

            /// <summary>
            /// A ByValArray must have exactly 32 elements when passed to the native code. An array
            /// of another length makes the marshaler throw instead of padding or trimming it. On a
            /// get, the 32 slots are always filled, so IndexMarkCapacity and the count APIs tell
            /// which slots hold meaning.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.U4)]
            public uint[] IndexMarks;

            public uint AttributeFlag;
        }

        /// <summary>
        /// Packed with no padding and marshaled as ANSI like DSSHEADERINFO. The size is 17 + 4*4 +
        /// 101 + 4 + 10*38 + 4 + 32*8 = 778 bytes, and every field offset depends on the sizes of
        /// the nested item and comment structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSOPTIONALINFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string WorkTypeID;

            public uint Quality;

            public uint DssStatus;

            public uint PriorityStatus;

            public uint PlaybackPosition;

            /// <summary>
            /// One hundred and one bytes hold 100 ANSI characters plus the terminator. This matches
            /// the buffer size required by DssGetNotes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
            public string Notes;

            /// <summary>
            /// The field name is spelled as it stands. Marshaling depends only on the field's
            /// position, so renaming it does not change the layout, but callers that refer to it by
            /// name would need updating.
            /// </summary>
            public uint OptionItemCapacitiy;

            /// <summary>
            /// Must contain exactly 10 DSSOPTIONITEM entries when the struct is passed in. Each
            /// element takes 38 bytes inside the packed block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10, ArraySubType = UnmanagedType.Struct)]
            public DSSOPTIONITEM[] OptionItems;

            public uint VerbalCommentCapacitiy;

            /// <summary>
            /// Must contain exactly 32 DSSVERBALCOMMENT entries when the struct is passed in. Each
            /// element takes 8 bytes, for 256 bytes in total.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.Struct)]
            public DSSVERBALCOMMENT[] VerbalComments;
        }

        /// <summary>
        /// Packed ANSI item of 17 + 21 = 38 bytes, with Name holding up to 16 characters and Id up
        /// to 20. The same layout is used both inside DSSOPTIONALINFO and in the standalone option
        /// item array calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSOPTIONITEM
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string Name;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string Id;
        }

        /// <summary>
        /// Pack = 1 matters here because a ushort sits between uint fields. Packed, the struct is 4
        /// + 2 + 4 + 4 + 2 = 16 bytes; natural alignment would insert padding and make it 20,
        /// reading SamplesPerSec from the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSQUALITYDETAIL
        {
            public uint Quality;

            public ushort Channels;

            public uint SamplesPerSec;

            public uint BitsPerSec;

            public ushort BitsPerSample;
        }

        /// <summary>
        /// Six consecutive ushort fields form a 12-byte block with no padding. The field order,
        /// year first and second last, is part of the native contract.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSTIME
        {
            public ushort Year;

            public ushort Month;

            public ushort Day;

            public ushort Hour;

            public ushort Minute;

            public ushort Second;
        }

        /// <summary>
        /// Two uint values make an 8-byte record. The same element size is assumed by both the
        /// embedded array and the array calls.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DSSVERBALCOMMENT
        {
            public uint StartTime;

            public uint EndTime;
        }
        #endregion

        /// <summary>
        /// The wrapper holds no state, and the private constructor keeps it from being
        /// instantiated; every member is static.
        /// </summary>
        private DssFormatWrapper() { }

        /// <summary>
        /// Initialize resources for operating dss.
        /// </summary>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the initialization.</returns>
        internal static DssHeaderResult DssHeaderInitialize()
        {
            // Presumably required before any file is opened, and paired with DssHeaderFinalize,
            // which frees what this assigns.
            return NativeMethods.DssHeaderInitialize();
        }

        /// <summary>
        /// Finalize assigned resources for dss operation.
        /// </summary>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the finalization.</returns>
        /// <remarks>Notice that discard handle resources if necessary.</remarks>
        internal static DssHeaderResult DssHeaderFinalize()
        {
            // Handles still open at this point should be closed first with DssCloseFile, as the
            // remarks above note.
            return NativeMethods.DssHeaderFinalize();
        }

        /// <summary>
        /// Open existing DSS file.
        /// </summary>
        /// <param name="handle">The handle to retrieve for the opened file.</param>
        /// <param name="path">The DSS file path to be opened.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssOpenFileW(out uint handle, string path)
        {
            // The path goes as a UTF-16 string, so it is not limited to the ANSI code page, unlike
            // the header text fields. The handle is only meaningful when the result reports
            // success.
            return NativeMethods.DssOpenFileW(out handle, path);
        }

        /// <summary>
        /// Close DSS file and discard handle resources.
        /// </summary>
        /// <param name="handle">The handle of the file to be closed.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>Notice that the information of closed handle is meaningless.</remarks>
        internal static DssHeaderResult DssCloseFile(uint handle)
        {
            // After this call, the handle value must not be passed to any other method, including
            // a second close.
            return NativeMethods.DssCloseFile(handle);
        }

        /// <summary>
        /// Get the header structure of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="info">A <see cref="DSSHEADERINFO"/> struct receiving header information.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetHeaderInfo(uint handle, out DSSHEADERINFO info)
        {
            // The out struct is filled by the marshaler from native memory. Its strings stop at
            // the first terminator, and its arrays come back at their fixed lengths.
            return NativeMethods.DssGetHeaderInfo(handle, out info);
        }

        /// <summary>
        /// Set the header structure of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="info">A <see cref="DSSHEADERINFO"/> struct containing header information to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetHeaderInfo(uint handle, ref DSSHEADERINFO info)
        {
            // Passed by ref, so the marshaler copies the struct in and then back. IndexMarks must
            // hold exactly 32 elements, or marshaling throws before the native call runs.
            return NativeMethods.DssSetHeaderInfo(handle, ref info);
        }

        /// <summary>
        /// Get the optional header structure of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="optional">A <see cref="DSSOPTIONALINFO"/> struct receiving optional header information.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetOptionalHeaderInfo(uint handle, out DSSOPTIONALINFO optional)
        {
            // The option items and verbal comments come back as arrays of 10 and 32 entries. The
            // capacity fields, not the array lengths, tell how many entries are meaningful.
            return NativeMethods.DssGetOptionalHeaderInfo(handle, out optional);
        }

        /// <summary>
        /// Set the optional header structure of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="optional">A <see cref="DSSOPTIONALINFO"/> struct containing optional header information to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetOptionalHeaderInfo(uint handle, ref DSSOPTIONALINFO optional)
        {
            // OptionItems must have exactly 10 elements and VerbalComments exactly 32; any other
            // length makes the marshaler throw.
            return NativeMethods.DssSetOptionalHeaderInfo(handle, ref optional);
        }

        /// <summary>
        /// Get the file format of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="format">Move this value into a <see cref="DSSFORMAT"/> and use "(DSSFORMAT)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetFileFormat(uint handle, out uint format)
        {
            return NativeMethods.DssGetFileFormat(handle, out format);
        }

        /// <summary>
        /// Get the encrypt status of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="encrypt">Move this value into a <see cref="DSSENCRYPT"/> and use "(DSSENCRYPT)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetEncryptStatus(uint handle, out uint encrypt)
        {
            return NativeMethods.DssGetEncryptStatus(handle, out encrypt);
        }

        /// <summary>
        /// Get the license ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="licenseId">The value receiving the license ID.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetLicenseID(uint handle, out uint licenseId)
        {
            return NativeMethods.DssGetLicenseID(handle, out licenseId);
        }

        /// <summary>
        /// Get the author ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="authorId">The <see cref="StringBuilder"/> receiving the author ID, this value must have at least 17 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetAuthorID(uint handle, StringBuilder authorId)
        {
            // The builder's capacity sets the buffer the native code writes into. Less than 17
            // leaves no room for 16 characters plus the terminator.
            return NativeMethods.DssGetAuthorID(handle, authorId);
        }

        /// <summary>
        /// Set the author ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="authorId">The value containing the author ID to be set, this value must have 16 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetAuthorID(uint handle, string authorId)
        {
            // Marshaled as a single-byte ANSI string, so characters outside the current code page
            // are replaced during conversion.
            return NativeMethods.DssSetAuthorID(handle, authorId);
        }

        /// <summary>
        /// Get the typist ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="typistId">The <see cref="StringBuilder"/> receiving the typist ID, this value must have at least 17 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetTypistID(uint handle, StringBuilder typistId)
        {
            // Same 17-character buffer rule as DssGetAuthorID.
            return NativeMethods.DssGetTypistID(handle, typistId);
        }

        /// <summary>
        /// Set the typist ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="typistId">The value containing the typist ID to be set, this value must have 16 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetTypistID(uint handle, string typistId)
        {
            // Marshaled as ANSI, like the author ID.
            return NativeMethods.DssSetTypistID(handle, typistId);
        }

        /// <summary>
        /// Get the job number of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="number">The value receiving the job number.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetJobNumber(uint handle, out uint number)
        {
            return NativeMethods.DssGetJobNumber(handle, out number);
        }

        /// <summary>
        /// Set the job number of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="number">The value containing the job number to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetJobNumber(uint handle, uint number)
        {
            return NativeMethods.DssSetJobNumber(handle, number);
        }

        /// <summary>
        /// Get the object word of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="_object">Move this value into a <see cref="DSSOBJECT"/> and use "(DSSOBJECT)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetObjectWord(uint handle, out uint _object)
        {
            // The raw word is returned unchanged; converting it to DSSOBJECT is left to the
            // caller.
            return NativeMethods.DssGetObjectWord(handle, out _object);
        }

        /// <summary>
        /// Set the object word of the spcified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="_object">Use "(uint)" syntax to get a set-oriented value.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetObjectWord(uint handle, uint _object)
        {
            return NativeMethods.DssSetObjectWord(handle, _object);
        }

        /// <summary>
        /// Get the process word of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="process">Move this value into a <see cref="DSSPROCESS"/> and use "(DSSPROCESS)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetProcessWord(uint handle, out uint process)
        {
            return NativeMethods.DssGetProcessWord(handle, out process);
        }

        /// <summary>
        /// Set the process word of the spcified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="process">Use "(uint)" syntax to get a set-oriented value.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>The <see cref="DSSPROCESS.FlagTaranscript"/> won't be applied.</remarks>
        internal static DssHeaderResult DssSetProcessWord(uint handle, uint process)
        {
            // Per the remarks above, one flag in the process word is not applied even when set, so
            // reading the word back may differ from what was written.
            return NativeMethods.DssSetProcessWord(handle, process);
        }

        /// <summary>
        /// Get the status word of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="status">The value receiving status that can be retrieved by using <see cref="DSSSTATUS"/>.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetStatusWord(uint handle, out uint status)
        {
            return NativeMethods.DssGetStatusWord(handle, out status);
        }

        /// <summary>
        /// Set the status word of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="status">The value containing status than can be set by combining <see cref="DSSSTATUS"/>.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetStatusWord(uint handle, uint status)
        {
            // The value is a combination of status flags, so callers should read, modify and write
            // the word rather than overwrite it when only one flag changes.
            return NativeMethods.DssSetStatusWord(handle, status);
        }

        /// <summary>
        /// Get the priority level of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="level">Move this value into a <see cref="DSSPRIORITICLVL"/> use "(DSSPRIORITICLVL)" to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetPriorityLevel(uint handle, out uint level)
        {
            return NativeMethods.DssGetPriorityLevel(handle, out level);
        }

        /// <summary>
        /// Set the priority level of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="level">Use "(uint)" to get a set-oriented value.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetPriorityLevel(uint handle, uint level)
        {
            return NativeMethods.DssSetPriorityLevel(handle, level);
        }

        /// <summary>
        /// Get the recording start time of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="time">A <see cref="DSSTIME"/> struct receiving recording time.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetRecStartDateTime(uint handle, out DSSTIME time)
        {
            // There is no matching setter for the start time in this wrapper, unlike the end time.
            return NativeMethods.DssGetRecStartDateTime(handle, out time);
        }

        /// <summary>
        /// Get the recording end time of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="time">A <see cref="DSSTIME"/> struct receiving recording time.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetRecEndDateTime(uint handle, out DSSTIME time)
        {
            return NativeMethods.DssGetRecEndDateTime(handle, out time);
        }

        /// <summary>
        /// Set the recording end time of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="time">A <see cref="DSSTIME"/> struct containing recording time to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetRecEndDateTime(uint handle, ref DSSTIME time)
        {
            // Passed by ref as a packed 12-byte DSSTIME.
            return NativeMethods.DssSetRecEndDateTime(handle, ref time);
        }

        /// <summary>
        /// Get the recording time length of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="length">The value receiving recording time length represented by ms.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetRecTimeLength(uint handle, out uint length)
        {
            // Milliseconds in a uint, so the largest length is about 4,294,967 seconds, roughly
            // 49.7 days.
            return NativeMethods.DssGetRecTimeLength(handle, out length);
        }

        /// <summary>
        /// Set the recording time length of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="length">The value containing recording time length represented by ms.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetRecTimeLength(uint handle, uint length)
        {
            return NativeMethods.DssSetRecTimeLength(handle, length);
        }

        /// <summary>
        /// Get the capacity of index-mark array of specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="capacity">The value receiving capacity of the index-mark array.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetIndexMarkCapacity(uint handle, out uint capacity)
        {
            // The capacity is the count of slots that are meaningful, while the struct array
            // always carries 32.
            return NativeMethods.DssGetIndexMarkCapacity(handle, out capacity);
        }

        /// <summary>
        /// Get the index-marks of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="indexmarks">The array receiving index-mark values.</param>
        /// <param name="count">The value receiving the count of acquired index-marks.</param>
        /// <param name="max">The value containing the maximum count of index-mark to receive.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>You can allocate memory for index mark in <see cref="DSSHEADERINFO.IndexMarkCapacity"/>,
        /// and get real count of index-mark using second and third parameters.</remarks>
        internal static DssHeaderResult DssGetIndexMarks(uint handle, uint[] indexmarks, out uint count, uint max)
        {
            // The array should be allocated with at least max elements, so the native code never
            // writes past its end. count then reports how many were actually filled; for example,
            // with max 32, count 3 means only indexmarks[0..2] hold data.
            return NativeMethods.DssGetIndexMarks(handle, indexmarks, out count, max);
        }

        /// <summary>
        /// Set the index-marks of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="indexmarks">The array containing index-marks to be set.</param>
        /// <param name="count">The value containing the number of index-marks to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetIndexMarks(uint handle, uint[] indexmarks, uint count)
        {
            // count should not exceed the length of indexmarks.
            return NativeMethods.DssSetIndexMarks(handle, indexmarks, count);
        }

        /// <summary>
        /// Insert an index-mark into the index-mark array of the specified file by position.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="position">The value containing the position which index-mark will be inserted into.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>All previously existing index-marks might be move backward.</remarks>
        internal static DssHeaderResult DssInsertIndexMark(uint handle, uint position)
        {
            // The position is a value inside the recording, not an index into the array, given
            // that existing marks may shift when one is inserted.
            return NativeMethods.DssInsertIndexMark(handle, position);
        }

        /// <summary>
        /// Delete an index-mark of the index-mark array of the specified file by position.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="position">The value containing the position which index-mark will be deleted from.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>All previously existing index-marks might be move forward.</remarks>
        internal static DssHeaderResult DssDeleteIndexMark(uint handle, uint position)
        {
            // As with insert, existing marks may shift after the deletion.
            return NativeMethods.DssDeleteIndexMark(handle, position);
        }

        /// <summary>
        /// Get the attribute flag of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="flag">The value receiving the attribute flag.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetAttributeFlag(uint handle, out uint flag)
        {
            return NativeMethods.DssGetAttributeFlag(handle, out flag);
        }

        /// <summary>
        /// Set the attribute flag of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="flag">The value containing the attribute flag to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetAttributeFlag(uint handle, uint flag)
        {
            return NativeMethods.DssSetAttributeFlag(handle, flag);
        }

        /// <summary>
        /// Get the work type ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="worktypeId">The <see cref="StringBuilder"/> receiving the work type ID, this value must have at least 17 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetWorkTypeID(uint handle, StringBuilder worktypeId)
        {
            // Same 17-character buffer rule as the author and typist IDs.
            return NativeMethods.DssGetWorkTypeID(handle, worktypeId);
        }

        /// <summary>
        /// Set the work type ID of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="worktypeId">The value containing the work type ID to be set, this value must have 16 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetWorkTypeID(uint handle, string worktypeId)
        {
            // Marshaled as ANSI and limited to 16 characters, like the other IDs.
            return NativeMethods.DssSetWorkTypeID(handle, worktypeId);
        }

        /// <summary>
        /// Get the quality of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="quality">Move this value into a <see cref="DSSQUALITY"/> and use "(DSSQUALITY)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetQuality(uint handle, out uint quality)
        {
            return NativeMethods.DssGetQuality(handle, out quality);
        }

        /// <summary>
        /// Get the quality detail of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="detail">A <see cref="DSSQUALITYDETAIL"/> struct receiving quality detail data.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>Just in case the quality is represented by a <see cref="DSSQUALITY.FlagQuality3"/>.</remarks>
        internal static DssHeaderResult DssGetQualityDetail(uint handle, out DSSQUALITYDETAIL detail)
        {
            // The detail struct must keep its packed 16-byte layout for the fields to line up.
            return NativeMethods.DssGetQualityDetail(handle, out detail);
        }

        /// <summary>
        /// Get the DSS status of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="status">Move this value into a <see cref="DSSSTATUS"/> and use "(DSSSTATUS)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetDssStatus(uint handle, out uint status)
        {
            return NativeMethods.DssGetDssStatus(handle, out status);
        }

        /// <summary>
        /// Set the DSS status of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="status">Use "(uint)" syntax to get a set-oriented value.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetDssStatus(uint handle, uint status)
        {
            return NativeMethods.DssSetDssStatus(handle, status);
        }

        /// <summary>
        /// Get the priority status of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="priority">Move this value into a <see cref="DSSPRIORITYSTAT"/> and use "(DSSPRIORITYSTAT)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetPriorityStatus(uint handle, out uint priority)
        {
            return NativeMethods.DssGetPriorityStatus(handle, out priority);
        }

        /// <summary>
        /// Set the priority status of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="priority">Use "(uint)" to get a set-oriented value.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetPriorityStatus(uint handle, uint priority)
        {
            return NativeMethods.DssSetPriorityStatus(handle, priority);
        }

        /// <summary>
        /// Get the playback position of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="position">The value receiving the playback position represented by ms.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetPlaybackPosition(uint handle, out uint position)
        {
            return NativeMethods.DssGetPlaybackPosition(handle, out position);
        }

        /// <summary>
        /// Set the playback position of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="position">The value containing the playback position represented by ms.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetPlaybackPosition(uint handle, uint position)
        {
            return NativeMethods.DssSetPlaybackPosition(handle, position);
        }

        /// <summary>
        /// Get the notes of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="notes">The <see cref="StringBuilder"/> receiving the notes of work to be transcribed, this value must have at least 101 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetNotes(uint handle, StringBuilder notes)
        {
            // The builder needs a capacity of at least 101, for 100 ANSI characters plus the
            // terminator, matching the Notes field in DSSOPTIONALINFO.
            return NativeMethods.DssGetNotes(handle, notes);
        }

        /// <summary>
        /// Set the notes of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="notes">The value containing the notes of work to be transcribed, this value must have 100 characters.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetNotes(uint handle, string notes)
        {
            // Marshaled as ANSI; text beyond 100 characters does not fit the native field.
            return NativeMethods.DssSetNotes(handle, notes);
        }

        /// <summary>
        /// Get the capacity of the option item array of specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="capacity">The value receiving the capacity of the option item array.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetOptionItemCapacity(uint handle, out uint capacity)
        {
            return NativeMethods.DssGetOptionItemCapacity(handle, out capacity);
        }

        /// <summary>
        /// Get the option items of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="items">The array receiving option item values.</param>
        /// <param name="count">The value receiving the count of acquired option items.</param>
        /// <param name="max">The value containing the maximum count of option items to receive.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetOptionItems(uint handle, DSSOPTIONITEM[] items, out uint count, uint max)
        {
            // Allocate at least max DSSOPTIONITEM entries, where max comes from
            // DssGetOptionItemCapacity. Only the first count entries are filled.
            return NativeMethods.DssGetOptionItems(handle, items, out count, max);
        }

        /// <summary>
        /// Set the option items of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="items">The array containing option items to be set.</param>
        /// <param name="count">The value containing the number of option items to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetOptionItems(uint handle, DSSOPTIONITEM[] items, uint count)
        {
            // count should not exceed the length of items; each element is marshaled as a packed
            // 38-byte record.
            return NativeMethods.DssSetOptionItems(handle, items, count);
        }

        /// <summary>
        /// Get the capacity of the verbal comment array of specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="capacity">The value receiving the capacity of the verbal comment array.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetVerbalCommentCapacity(uint handle, out uint capacity)
        {
            return NativeMethods.DssGetVerbalCommentCapacity(handle, out capacity);
        }

        /// <summary>
        /// Get the verbal comments of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="comments">The array receiving verbal comment values.</param>
        /// <param name="count">The value receiving the count of acquired verbal comments.</param>
        /// <param name="max">The value containing the maximum count of verbal comments to receive.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetVerbalComments(uint handle, DSSVERBALCOMMENT[] comments, out uint count, uint max)
        {
            // Allocate at least max entries, where max comes from DssGetVerbalCommentCapacity.
            // Only the first count entries hold data.
            return NativeMethods.DssGetVerbalComments(handle, comments, out count, max);
        }

        /// <summary>
        /// Set the verbal comments of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="comments">The array containing verbal comments to be set.</param>
        /// <param name="count">The value containing the number of verbal comments to be set.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssSetVerbalComments(uint handle, DSSVERBALCOMMENT[] comments, uint count)
        {
            // count should not exceed the length of comments.
            return NativeMethods.DssSetVerbalComments(handle, comments, count);
        }

        /// <summary>
        /// Insert a verbal comment into the verbal comment array of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="comment">The <see cref="DSSVERBALCOMMENT"/> struct containing verbal comment data to be inserted.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssInsertVerbalComment(uint handle, ref DSSVERBALCOMMENT comment)
        {
            // A single packed 8-byte record is passed by ref. Existing comments may be reordered
            // around the new one.
            return NativeMethods.DssInsertVerbalComment(handle, ref comment);
        }

        /// <summary>
        /// Delete a verbal comment of the verbal comment array of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="position">The value containing the position which verbal comment will be deleted from.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>All previously existing verbal comments might be move forward.</remarks>
        internal static DssHeaderResult DssDeleteVerbalComment(uint handle, uint position)
        {
            // Remaining comments may shift forward after the removal.
            return NativeMethods.DssDeleteVerbalComment(handle, position);
        }

        /// <summary>
        /// Get the auto voice recognition of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="enables">Move this value in to a <see cref="DSSAUTOVRC"/> and use "(DSSAUTOVRC)" syntax to get result.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssGetAutoVoiceRecognition(uint handle, out uint enables)
        {
            // The raw value is returned as is; interpreting it as DSSAUTOVRC is up to the caller.
            return NativeMethods.DssGetAutoVoiceRecognition(handle, out enables);
        }

        /// <summary>
        /// Reinitialize the header structure of the specified file.
        /// </summary>
        /// <param name="handle">The file handle of the specified file.</param>
        /// <param name="origin">The value containing the file origin of the existent header to reinitialize. If this value is NULL, no-origin mode is attempted.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        /// <remarks>
        /// This function retrieves the origin from <paramref name="origin"/> only.
        /// If this value is NULL, this function will initialize with no-origin mode.
        /// </remarks>
        internal static DssHeaderResult DssNewHeaderW(uint handle, string origin)
        {
            // Passing null selects the no-origin mode; an empty string is not the same thing as
            // null here.
            return NativeMethods.DssNewHeaderW(handle, origin);
        }

        /// <summary>
        /// Encrypt the specified file with a password.
        /// </summary>
        /// <param name="dest">The path of the encrypted file to be written.</param>
        /// <param name="source">The path of the file to be encrypted.</param>
        /// <param name="password">The password of the encryption.</param>
        /// <param name="callback">The progress callback, or null.</param>
        /// <param name="param">The value handed on to the callback.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssEncryptW(string dest, string source, string password, DssProgressFunc callback, int param)
        {
            return NativeMethods.DssEncryptW(dest, source, password, callback, param);
        }

        /// <summary>
        /// Decrypt the specified file with its password.
        /// </summary>
        /// <param name="dest">The path of the decrypted file to be written.</param>
        /// <param name="source">The path of the encrypted file.</param>
        /// <param name="password">The password of the encryption.</param>
        /// <param name="callback">The progress callback, or null.</param>
        /// <param name="param">The value handed on to the callback.</param>
        /// <returns>A <see cref="DssHeaderResult"/> enumeration indicating the result of the operation.</returns>
        internal static DssHeaderResult DssDecryptW(string dest, string source, string password, DssProgressFunc callback, int param)
        {
            return NativeMethods.DssDecryptW(dest, source, password, callback, param);
        }
    }
}
