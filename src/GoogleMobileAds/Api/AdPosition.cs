namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions used to layout ads.
    /// </summary>
    public enum AdPosition
    {
        /// The ad is centered at the top of the screen.
        Top,
        /// The ad is centered at the bottom of the screen.
        Bottom,
        /// The ad is positioned at the top left of the screen.
        TopLeft,
        /// The ad is positioned at teh top right of the screen.
        TopRight,
        /// The ad is positioned at the bottom left of the screen.
        BottomLeft,
        /// The ad is positioned at the bottom right of the screen.
        BottomRight,
        /// The ad is centered both vertically and horizontally on the screen.
        Center
    }
}
