namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Transaction resolution type, for a given purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// Failure.
        Failure,
        /// Success.
        Success,
        /// Cancelled.
        Cancelled,
        /// Invalid product.
        InvalidProduct
    }
}
