// TEMPORARY SKELETON: replaced by the accounts and server work.
using System;
using net.zaltaro.game.logic.msg;
namespace App.Net.Transport
{
    internal static class ConnectionManager
    {
        public static void SendMessage(string qq, IMsg msg, bool wait) { throw new NotImplementedException(); }
    }
}
