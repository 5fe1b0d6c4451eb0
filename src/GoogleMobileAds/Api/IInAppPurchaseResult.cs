namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Result of an in-app purchase by the user, which includes a call back
    /// to complete the purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product Id, which describes what the user purchased.
        /// </summary>
        /// <returns>The product identifier.</returns>
        string ProductId { get; }

        /// <summary>
        /// Complete the transaction. This may end up being a long running
        /// process depending on the client (and what it has to do to finish
        /// the transaction).
        /// </summary>
        void FinishPurchase();
    }
}
