// Stand-ins for libraries whose namespaces the game's files import but whose members they do not call here:
// the Google Ads SDK, mixpanel analytics, Unity's social and networking namespaces.
namespace GoogleAds { public class AdRequest { } }
namespace GoogleMobileAds.Api { public class AdRequest { } }
namespace mixpanel { public static class Mixpanel { } }
namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }
