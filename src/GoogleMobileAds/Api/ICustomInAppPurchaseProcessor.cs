namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Allows the plugin to pass back custom in-app purchases provided by a
    /// subclass of the <see cref="CustomClient"/> to the
    /// <see cref="ICustomInAppPurchaseProcessor"/>.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes in-app purchases made through this client.
        /// </summary>
        /// <param name="purchase">The in-app purchase fulfilled by this client.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
