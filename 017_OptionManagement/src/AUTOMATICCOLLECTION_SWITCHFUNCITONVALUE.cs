namespace OptionManagement
{
    /// <summary>
    /// Values of CfgWfAutoCollection.uiAutomaticCollectionFunctionValue: the switch alone decides
    /// (the default, 0), or the rule list decides by author and work type
    /// </summary>
    public static class AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE
    {
        public const uint AUTOMATIVONLYSWITCH_FUNCITONVALUE = 0;
        public const uint AUTOMATIC_FUNCITONVALUE = 1;
    }
}
