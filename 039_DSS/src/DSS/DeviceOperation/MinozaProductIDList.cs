namespace DSS.DeviceOperation
{
    /// <summary>
    /// The USB product ids of the recorders and remote controls, named by their number, as
    /// Device.GetProductID gives them.
    /// </summary>
    public enum MinozaProductIDList : uint
    {
        P554 = Device.ProductIDDS2400Storage,
        P555 = Device.ProductIDDS2400Composite,
        P564 = Device.ProductIDDS3400Storage,
        P565 = Device.ProductIDDS3400Composite,
        P608 = Device.ProductIDDS2500Storage,
        P609 = Device.ProductIDDS2500Composite,
        P665 = Device.ProductIDRM4100S,
        P666 = Device.ProductIDRM4110S,
    }
}
