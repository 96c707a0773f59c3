namespace DSS.UtilityLib
{
    /// <summary>
    /// 文書に貼り付けたディクテーションの OLE の形式（レジストリ OLEType の値）
    /// </summary>
    public enum OLELinkParam
    {
        /// <summary>埋め込み（文書の中で編集する）</summary>
        AUTOMATIC = 1,
        /// <summary>リンク（ディクテーションのファイルをサーバで編集する）</summary>
        SERVER = 2,

        LINKED = SERVER,
    }
}
