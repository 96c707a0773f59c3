namespace OptionManagement
{
    /// <summary>
    /// Where a folder's finished dictations are routed for adaptation (the folder's
    /// AdaptationQueuing/RoutingDestination; an imported adaptation rule writes 2)
    /// </summary>
    public enum AdaptationRoute
    {
        AddToWaitingList = 1,
        RouterDestination = 2
    }
}
