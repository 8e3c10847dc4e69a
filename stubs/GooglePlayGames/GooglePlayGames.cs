// Stands in for the Google Play Games plugin types that src/GooglePlayGames names but does not hold.
// Nothing in src reads their members, so they are bare types; the namespaces Quests and OurUtils only need to exist.
namespace GooglePlayGames
{
	public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }

	public enum CommonStatusCodes { }

	public class PlayerStats { }

	public struct PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Quests { }

namespace GooglePlayGames.OurUtils { }

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}
