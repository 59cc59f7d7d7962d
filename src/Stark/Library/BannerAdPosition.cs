namespace Stark.Library
{
    /// <summary>
    /// Where a banner shows: the top or the bottom edge of the screen.
    /// </summary>
    public enum BannerAdPosition
    {
        TOP,
        BOTTOM
    }
}
