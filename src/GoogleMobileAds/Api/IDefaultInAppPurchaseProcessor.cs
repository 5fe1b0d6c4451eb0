namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Allows the plugin to pass back default in-app purchases provided by the
    /// Google Play InAppBilling system.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes completed in-app purchases made through the Google Play
        /// in-app billing system.
        /// </summary>
        /// <param name="result">IInAppPurchaseResult for the default
        /// InAppPurchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Gets whether purchase is valid for a given sku.
        /// </summary>
        /// <returns><c>true</c> if valid purchase; otherwise, <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);


        /// <summary>
        /// Returns the android public license from the play store.
        /// </summary>
        /// <returns></returns>
        string AndroidPublicKey { get; }
    }
}
