namespace TorlaNo {
    using System.Runtime.InteropServices;
    
    
    ///Summary:    Provides access to the vocabulary tools.
    [ComImportAttribute()]
    [GuidAttribute("A76F4811-136D-11D3-97A9-0000C06FBA91")]
    [ComConversionLossAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ITorlaNo {
        
        ///Summary:    Initialize with a specific speaker and vocabulary.
        [DispIdAttribute(1610743808)]
        void Initialize([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Speaker, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Vocabulary);
        
        ///Summary:    Initialize with a specific speaker, vocabulary and base vocabulary.
        [DispIdAttribute(1610743809)]
        void Initialize2([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Speaker, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Vocabulary, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string BaseVocabulary);
        
        ///Summary:    Initialize with UI. Returns True if the tool is initialized.
        [DispIdAttribute(1610743810)]
        bool InitializeWithUI([InAttribute()] [ComAliasNameAttribute("stdole.OLE_HANDLE")] int ParentWindow);

        ///Summary:    Uninitializes the tool.
        [DispIdAttribute(1610743811)]
        void Uninitialize();
        
        ///Summary:    Provides access to the ZalmeroSP interface.
        [DispIdAttribute(1610743820)]
        [TypeLibFuncAttribute(((short)(65)))]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        object GetZalmeroSP();
        
        ///Summary:    Cancel the asynchronous process.
        [DispIdAttribute(1610743824)]
        void Stop();
    }
}
