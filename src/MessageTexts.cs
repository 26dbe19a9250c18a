// Stand-ins for the message library's hidden texts. The game keeps these texts encoded and
// they are not decoded here: each method hands out the placeholder "hidden:" + its first
// argument instead.
namespace net.zaltaro.game.logic.msg
{
    /// <summary>
    /// Every GetString here ignores start and length and returns "hidden:" followed by key in
    /// decimal, so key 55956276 yields "hidden:55956276"; two calls with one key and different
    /// ranges give the same text.
    /// </summary>
    internal static class BusFriendDealStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BusRewardStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BusTravelInfoStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class BuyGoodStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// Only the key shapes the text, so distinct keys always give distinct results. A test can
    /// therefore tell which message was produced by comparing against "hidden:" plus the expected
    /// key.
    /// </summary>
    internal static class ChatStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class CupRewardStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class DallyActionRewardStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class DialogStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class DuanWuInfoStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class EndGroupBuyingExStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// The tests compare dialog texts built by this pattern, such as "hidden:2031343805", so
    /// changing the prefix or the number format in any of these methods breaks those assertions.
    /// </summary>
    internal static class ErrorStrings2 { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FortuneExchangeInfoStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FortuneExchangeStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FortunePointStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FreeGiftButtonStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FullWindowStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// None of these reads a table or other stored data, so there is nothing to load first and no
    /// order of calls among these classes.
    /// </summary>
    internal static class HeartbeatStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class HelpFriendFakeStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class HireFriendStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class IdleBossRewardStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class InitStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class LabelStrings2 { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class LevelInfoStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// The classes differ only by name. None holds state, none can fail and none checks its key, so
    /// a zero or negative key still returns a text with that number after the prefix.
    /// </summary>
    internal static class NeedItemErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class PopUpStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class SelectMapStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class TooltipStrings { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class TourGroupErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class TreeErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// Each call builds a new string; equal keys give equal strings by value, not necessarily the
    /// same instance.
    /// </summary>
    internal static class UnLockGoodsErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class UnLockInfoErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class VisitErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    internal static class WheelInfoErrors { internal static string GetString(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// The Decode methods follow the same rule as GetString: only key reaches the result, and start
    /// and length are never read.
    /// </summary>
    internal static class FriendBusLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class FriendListLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class GiftPacketLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class GuestBoxLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class HelpFriendLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class IdleBossLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class MapInfoLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class OptionLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    internal static class PathFindLogText { internal static string Decode(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// This method's name stands as it is; callers reach it by that exact name, and it returns the
    /// same prefixed key as the others.
    /// </summary>
    internal static class ActionSetStrings { internal static string Af15ce11730054406a8077ce06a7ee444(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// Get keeps the shared behaviour: its result depends on nothing but key and is never null.
    /// </summary>
    internal static class MessageText { internal static string Get(int key, int start, int length) { return "hidden:" + key; } }
    /// <summary>
    /// DecodeString also returns "hidden:" plus key. All these methods are pure, so repeated calls
    /// with one key may be cached or reordered without changing what callers see.
    /// </summary>
    internal static class ResourceStringDecoder4 { internal static string DecodeString(int key, int start, int length) { return "hidden:" + key; } }
}
