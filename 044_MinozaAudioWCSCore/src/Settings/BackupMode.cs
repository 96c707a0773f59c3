namespace Minoza.Audio.WCSCore.Settings
{
    /// <summary>
    /// Where downloaded dictations are backed up. Day (the dialog's "Individual") files them under
    /// the backup path in yyyy\MM\dd\serial folders, which auto purge walks; SyncDorvetro uses the
    /// backup folder of the DORVETRO profile as it is.
    /// </summary>
    public enum BackupMode
    {
        Day = 0,

        Individual = Day,

        SyncDorvetro = 1,
    }
}
