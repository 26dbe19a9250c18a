using System.Collections;
using App.Game;

namespace App.Session2
{
    /// <summary>
    /// The accounts of this run: each one's GameState, and its UserProfile in Profiles.
    /// </summary>
    internal static class SessionState
    {
        private static readonly Hashtable states = Hashtable.Synchronized(new Hashtable());

        /// <summary>qq -> Persistence.UserProfile of every logged-in account.</summary>
        public static Hashtable Profiles = Hashtable.Synchronized(new Hashtable());

        /// <summary>The account's state, created with all its tables on first use.</summary>
        public static GameState GetState(string qq)
        {
            lock (states)
            {
                GameState state = (GameState)states[qq];
                if (state == null)
                {
                    state = new GameState();
                    state.Key = qq;
                    state.GuestTable = new Hashtable();
                    state.VisitTable = new Hashtable();
                    state.PendingList = new ArrayList();
                    state.FriendTable = new Hashtable();
                    state.BossTable = new Hashtable();
                    state.CupTable = new Hashtable();
                    state.History = new ArrayList();
                    states[qq] = state;
                }
                return state;
            }
        }

        public static void SetState(string qq, GameState state)
        {
            states[qq] = state;
        }
    }
}
