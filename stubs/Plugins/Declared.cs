// Stand-in for the Google plugins' types that the plugin interfaces under src/ name: declared only,
// since nothing in the game calls those interfaces.
namespace GooglePlayGames.Native.PInvoke {
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi {
	public enum CommonStatusCodes { }
	public class PlayerStats { }
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events {
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation { }
	public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby {
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame {
	public interface ISavedGameMetadata { }
}

namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }
	public interface PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}
