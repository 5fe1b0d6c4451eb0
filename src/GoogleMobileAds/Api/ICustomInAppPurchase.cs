namespace GoogleMobileAds.Api
{
    /// <summary>
    /// In-app purchase interface whose ProductId this client is able to
    /// serve. A client should respond to ICustomInAppPurchase instances with
    /// the ProductId method called.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID describing this purchase.
        /// </summary>
        /// <returns>The product Id.</returns>
        string ProductId { get; }

        /// <summary>
        /// For future use. Currently no-op.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
