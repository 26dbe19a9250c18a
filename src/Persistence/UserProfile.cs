namespace Persistence
{
    /// <summary>An account's options, kept in SessionState.Profiles.</summary>
    internal class UserProfile
    {
        /// <summary>The account's automatic updates (heartbeats) are on.</summary>
        public bool AutoUpdate { get; set; }

        public bool RewardReady { get; set; }
    }
}
