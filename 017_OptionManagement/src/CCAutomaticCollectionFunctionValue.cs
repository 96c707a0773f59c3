namespace OptionManagement
{
    /// <summary>
    /// Values of CfgWfAutoCollection.uiAutomaticCollectionFunctionValue
    /// (AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE): every finished message is collected, or those
    /// the rule list names.
    /// </summary>
    public enum CCAutomaticCollectionFunctionValue : uint
    {
        AllMessages = AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE.AUTOMATIVONLYSWITCH_FUNCITONVALUE,
        AutomaticCollectionRule = AUTOMATICCOLLECTION_SWITCHFUNCITONVALUE.AUTOMATIC_FUNCITONVALUE,
    }
}
