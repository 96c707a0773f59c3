/*
 * Holds integer text ids as public constants, starting at 921000 and rising by one per constant in
 * declaration order, so the last one, ID, is 921038. Callers pass a constant where a text id is
 * wanted instead of writing the number. Because each value is const, it is copied into the code
 * that uses it at build time, so a changed number only reaches other assemblies once they are
 * rebuilt.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the option pages.
    /// </summary>
    public static class GlossaryIndex
    {
        /// <summary>
        /// The run starts here at 921000, and each following constant is exactly one higher than
        /// the one before, which keeps the block free of gaps and repeats.
        /// </summary>
        public const int ERROR_CODE = 921000;
        public const int NormalStrID = 921001;
        public const int HighStrID = 921002;
        public const int DSS1 = 921003;
        public const int DSS3 = 921004;
        public const int DSS4 = 921005;
        public const int Profile = 921006;
        public const int Profile_Name = 921007;
        public const int Service_Provider = 921008;
        public const int Selecting_Service = 921009;
        public const int Service_Provider2 = 921010;
        public const int Logon_Information = 921011;
        public const int PASSWORD = 921012;
        public const int Cleaning_Settings = 921013;
        public const int Enable_Cleaning = 921014;
        public const int Month = 921015;
        public const int Week = 921016;
        public const int Day = 921017;
        public const int FinishedMessage_Recycle = 921018;
        public const int FinishedMessage_Delete = 921019;
        public const int OK = 921020;
        public const int Cancel = 921021;
        /// <summary>
        /// The name COUNTdaysBeforeDeletion71124a is kept exactly as it stands, since any code that
        /// uses it by that name would stop building if it were renamed.
        /// </summary>
        public const int COUNTdaysBeforeDeletion71124a = 921022;
        public const int COUNTdaysBeforeLogDeletion = 921023;
        public const int Setting_Capture_Target = 921024;
        public const int DisplayItemAtStopPlayTitle = 921025;
        public const int DisplayItemAtStopPlayLengthTitle = 921026;
        public const int DisplayItemAtStopPlayRecDateTitle = 921027;
        public const int DisplayItemAtStopPlayRecDateTimeTitle = 921028;
        public const int DisplayItemAtStopPlayCommentTitle = 921029;
        public const int DisplayItemAtStopPlayRemainingTitle = 921030;
        public const int DisplayItemAtStopPlayWorkTypeTitle = 921031;
        public const int DisplayItemAtStopPlayTimeTitle = 921032;
        public const int DisplayItemAtRecordingTitle = 921033;
        public const int DisplayItemAtStopLevelMeterTitle = 921034;
        public const int DisplayItemAtStopMemoryTitle = 921035;
        public const int deviceDS2430 = 921036;
        public const int deviceDS2300 = 921037;
        /// <summary>
        /// ID ends the run at 921038, so the next number free in this block is 921039.
        /// </summary>
        public const int ID = 921038;
    }
}
