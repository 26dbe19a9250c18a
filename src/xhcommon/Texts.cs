// Stand-ins for the hidden texts of the replies that import xhcommon. The texts stay encoded
// and are not decoded here: each method hands out the placeholder "hidden:" + its first argument.
namespace xhcommon
{
    internal static class AuthText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BagText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FriendDealText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class StatusStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BusRewardText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BuyText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class ChallengeText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class ChristmasText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class CupText { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
}
