// Stand-ins for the Google SDK declarations (Android Play services, mobile ads, Play Games) that
// the interface files under src/Com, src/GoogleMobileAds and src/GooglePlayGames name. Bare declarations in the namespaces those files expect; nothing calls into them.
using System;

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
	public class AdSize { }
	public enum AdPosition { }
}

namespace GooglePlayGames
{
	internal interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }
	public class PlayerStats { }
	public class PlayGamesClientConfiguration { }
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public abstract class PlatformConfiguration { }
}

namespace GooglePlayGames.OurUtils
{
	// Only makes the namespace exist for the interface file's using.
	public static class Misc { }
}
