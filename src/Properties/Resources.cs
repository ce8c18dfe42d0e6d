namespace SmartDeviceSuDoku.Properties
{
    /// <summary>
    /// 位图资源（Resources.resx）的所在：ComponentResourceManager(typeof(Resources)) 按名取图。
    /// </summary>
    internal class Resources
    {
    }
}
