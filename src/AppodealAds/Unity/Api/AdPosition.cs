/*
 * Four banner placements: top or bottom, each in portrait or landscape.
 */
namespace AppodealAds.Unity.Api
{
    public enum AdPosition
    {
        TopPortrait = 0,

        BottomPortrait = 1,

        TopLandscape = 2,

        BottomLandscape = 3
    }
}
