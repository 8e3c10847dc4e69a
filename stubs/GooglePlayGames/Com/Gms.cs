// Stands in for the Google Play services Java classes (Com.Google.Android.Gms) that the bindings in src/Com name.
// Nothing calls into them, so they are bare types.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject { }

	public interface PlayerStats { }
}
