/*
 * Video capture modes, with Unknown at -1, File at 0 and Stream at 1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }
}
