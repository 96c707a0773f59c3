namespace DSS.WCSCommunicator.JSONContract
{
    /// <summary>
    /// Marks a data contract that is sent or received as the JSON of a WCS request or response.
    /// </summary>
    public interface IJSONContract
    {
    }
}
