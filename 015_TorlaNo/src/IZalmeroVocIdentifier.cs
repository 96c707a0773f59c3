namespace TorlaNo {
    using System.Runtime.InteropServices;
    
    
    ///Summary:    Identifies what vocabulary to choose for a given set of documents.
    [ComImportAttribute()]
    [GuidAttribute("859802E2-5DA8-44B1-BD6C-D237DEA346C9")]
    [ComConversionLossAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IZalmeroVocIdentifier {
        
        ///Summary:    Choose a vocabulary based on the contents of a set of documents.
        [DispIdAttribute(1610743809)]
        string IdentifyVocabulary([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] global::DNSTools.ZalmeroStrings FileList);
        
        /// <summary>
        /// DispId 1610743810 matches ZalmeroVocIdentifierClass.Stop and follows
        /// IdentifyVocabulary's id. Late-bound callers rely on this number.
        /// </summary>
        [DispIdAttribute(1610743810)]
        void Stop();
    }
}
