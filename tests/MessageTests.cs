/*
 * Encodes replies field by field with WriteUtils, feeds them to the message classes the way a
 * connection would, and checks both the reply's members and what lands in the account's GameState.
 * Int, Str, Msg and Packed each write one tagged field. Msg wraps a nested body in a Raw so
 * write_TYPE_MESSAGE can length-prefix it, and Bytes rewinds the result for reading. Decode names
 * the account with WriteText before WriteStream, requires every byte to be consumed, and returns
 * that account's state. Several decodes in one test share one account key, such as "msg-lists",
 * and so share its state.
 */
using System;
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using net.zaltaro.game.logic.msg;
using Xunit;

namespace GameClient2.Tests
{
    /// <summary>
    /// Replies written with the project's WriteUtils, decoded the way the connection does it
    /// (WriteText(qq), then WriteStream over the reply's bytes), land in the account's GameState.
    /// </summary>
    public class MessageTests
    {
        /// <summary>A message whose WriteMemory writes whatever the test gives it.</summary>
        internal class Raw : IMsg
        {
            /// <summary>
            /// The body writer run by WriteMemory; Raw's other members do nothing, as Raw is only
            /// handed to write_TYPE_MESSAGE for encoding.
            /// </summary>
            private readonly Action<MyMemoryStream> write;
            public Raw(Action<MyMemoryStream> write) { this.write = write; }
            public void WriteText(string qq) { }
            public void WriteStream(MemoryStream mem, int len) { }
            public void WriteMemory(MyMemoryStream mem) { write(mem); }
        }

        /// <summary>
        /// Writes one varint field: a tag with wire type VARINT, then the value; a negative value
        /// goes out as ten bytes, as ReaderRules checks.
        /// </summary>
        private static void Int(MyMemoryStream m, uint field, int value)
        {
            WriteUtils.writeTag(m, WireType.VARINT, field);
            WriteUtils.write_TYPE_INT32(m, value);
        }

        /// <summary>
        /// Writes a length-delimited string field: a tag, then the string with its length.
        /// </summary>
        private static void Str(MyMemoryStream m, uint field, string value)
        {
            WriteUtils.writeTag(m, WireType.LENGTH_DELIMITED, field);
            WriteUtils.write_TYPE_STRING(m, value);
        }

        /// <summary>
        /// Writes a nested message field; the Raw lets write_TYPE_MESSAGE put the length of the
        /// body produced by write in front of it.
        /// </summary>
        private static void Msg(MyMemoryStream m, uint field, Action<MyMemoryStream> write)
        {
            WriteUtils.writeTag(m, WireType.LENGTH_DELIMITED, field);
            WriteUtils.write_TYPE_MESSAGE(m, new Raw(write));
        }

        /// <summary>
        /// Packed ints share the nested-message layout: one length-delimited field holding bare
        /// varints with no tags, so Msg is reused.
        /// </summary>
        private static void Packed(MyMemoryStream m, uint field, params int[] values)
        {
            Msg(m, field, p => { foreach (int v in values) WriteUtils.write_TYPE_INT32(p, v); });
        }

        private static MyMemoryStream Bytes(Action<MyMemoryStream> write)
        {
            var m = new MyMemoryStream();
            write(m);
            // Rewinds so the reader starts at the first written byte; Decode later compares
            // Position with Length to see that everything was read.
            m.Position = 0;
            return m;
        }

        /// <summary>Decodes the bytes as one reply for qq; the whole reply must be consumed.</summary>
        private static GameState Decode(IMsg reply, string qq, Action<MyMemoryStream> write)
        {
            MyMemoryStream m = Bytes(write);
            // The account is named before the body is read, since the decoded reply is stored in
            // that account's state.
            reply.WriteText(qq);
            reply.WriteStream(m, (int)m.Length);
            // A reader that stops early, or skips too few bytes of a field, leaves Position short
            // of Length and fails here.
            Assert.Equal(m.Length, m.Position);
            return SessionState.GetState(qq);
        }

        [Fact]
        public void PlayerInfoFillsTheAccount()
        {
            var reply = new MsePlayerInfo();
            // Field numbers have gaps (1, 2, 4, 9, 14, 19, 35), so the reader must find each field
            // by its tag rather than by position.
            GameState s = Decode(reply, "msg-player", m =>
            {
                Str(m, 1, "Shopkeeper");
                Int(m, 2, 12);
                Int(m, 4, 345678);
                // -1 is read into the 64-bit bossUid, whose high word comes out as -1, the same
                // rule ReaderRules checks.
                Int(m, 9, -1);
                // Three packed values of different varint sizes: 3 and 5 take one byte each, 200
                // takes two.
                Packed(m, 14, 3, 200, 5);
                Msg(m, 19, a => { Int(a, 1, 501); Int(a, 2, 7); });
                Int(m, 35, 4);
            });
            // The reply object itself is kept in the state, and Level, Money and Name read through
            // to the fields written above.
            Assert.Same(reply, s.PlayerInfo);
            Assert.Equal(12, s.Level);
            Assert.Equal(345678, s.Money);
            Assert.Equal("Shopkeeper", s.Name);
            Assert.Equal(new ArrayList { 3, 200, 5 }, reply.levelStars);
            Assert.Equal(-1, reply.bossUid.high);
            Assert.Equal(501, reply.awardMaterial.itemId);
            Assert.Equal(7, reply.awardMaterial.itemNum);
            Assert.Equal(4, reply.comfortLvl);
        }

        [Fact]
        public void MapInfoWithItemsIsStoredUnderItsIndex()
        {
            var reply = new MseMapInfo();
            GameState s = Decode(reply, "msg-map", m =>
            {
                Int(m, 1, 2);
                // Field 12 appears twice, and both values are appended to materials in wire order.
                Msg(m, 4, i => { Str(i, 1, "shelf-1"); Int(i, 2, 3001); Int(i, 3, 4); Int(i, 4, 6); Int(i, 5, 3); Int(i, 12, 801); Int(i, 12, 802); });
                Msg(m, 4, i => { Str(i, 1, "shelf-2"); Int(i, 2, 3002); });
                // The map is stored in VisitTable under 1, the value of this field 7, while mapId
                // is 2.
                Int(m, 7, 1);
                // Field 18 is a power-up entry naming the second shelf, with kind 2.
                Msg(m, 18, p => { Str(p, 1, "shelf-2"); Int(p, 2, 2); });
            });
            Assert.Same(reply, s.MapInfo);
            Assert.Same(reply, s.VisitTable[1]);
            Assert.Equal(2, reply.mapId);
            Assert.Equal(2, reply.items.Count);
            var first = (ItemOnMap)reply.items[0];
            Assert.Equal(new object[] { "shelf-1", 3001, 4, 6, 3 }, new object[] { first.id, first.propid, first.posX, first.posY, first.direction });
            Assert.Equal(new ArrayList { 801, 802 }, first.materials);
            Assert.Equal("shelf-2", ((ItemOnMap)reply.items[1]).id);
            var power = (ShelfPowerUp)reply.powerup[0];
            Assert.Equal("shelf-2", power.itemId);
            Assert.Equal(2, power.kind);
        }

        [Fact]
        public void BagInfoHoldsItsGoods()
        {
            var reply = new MseBagInfo();
            GameState s = Decode(reply, "msg-bag", m =>
            {
                Msg(m, 1, g => { Int(g, 1, 101); Int(g, 2, 5); });
                // An unknown field inside an item is passed over; the item's later fields are read.
                Msg(m, 1, g => { Int(g, 1, 102); Int(g, 9, 1); Int(g, 2, 99); });
                Msg(m, 1, g => { Int(g, 1, 103); Int(g, 2, 8); });
                // A FIXED_64_BIT field holds the eight bytes of a double, read into moneyNew as
                // 1234.5.
                WriteUtils.writeTag(m, WireType.FIXED_64_BIT, 7);
                m.Write(BitConverter.GetBytes(1234.5), 0, 8);
            });
            Assert.Same(reply, s.BagInfo);
            // Each good is found by its field 1 id; 102 shows 99, so the unknown field 9 before
            // its count did not end that item.
            Assert.Equal(5, s.GetItemCount(101));
            Assert.Equal(99, s.GetItemCount(102));
            Assert.Equal(8, s.GetItemCount(103));
            Assert.Equal(1234.5, reply.moneyNew);
        }

        [Fact]
        public void SpecialAndActiveGuestsAreStored()
        {
            var special = new MseSpecialGuest();
            GameState s = Decode(special, "msg-guests", m =>
            {
                Int(m, 1, 40);
                Msg(m, 5, g => { Int(g, 1, 3); Int(g, 2, 11); Int(g, 3, 0); Int(g, 4, 1); });
                // The second guest has no field 4, so its state stays at 0.
                Msg(m, 5, g => { Int(g, 1, 6); Int(g, 2, 12); Int(g, 3, 2); });
            });
            Assert.Same(special, s.SpecialGuests);
            Assert.Equal(40, special.exp);
            var second = (SpecialGuestInfo)special.specialinfo[1];
            Assert.Equal(new[] { 6, 12, 2, 0 }, new[] { second.starLvl, second.style, second.mapId, second.state });
            Assert.Equal(1, ((SpecialGuestInfo)special.specialinfo[0]).state);

            var active = new MseActivetyGuest();
            Decode(active, "msg-guests", m =>
            {
                // Field 1 arrives packed and then as a single varint; both forms append to
                // randGuest in wire order, giving 2001, 2002, 2003.
                Packed(m, 1, 2001, 2002);
                Int(m, 1, 2003);
                // Field 2 arrives unpacked first and then packed, so randGuestState becomes 0, 1,
                // 1.
                Int(m, 2, 0);
                Packed(m, 2, 1, 1);
            });
            Assert.Same(active, s.ActiveGuests);
            Assert.Equal(new ArrayList { 2001, 2002, 2003 }, active.randGuest);
            Assert.Equal(new ArrayList { 0, 1, 1 }, active.randGuestState);
        }

        [Fact]
        public void RepeatedFieldsLandInTheirLists()
        {
            // Each reply gets one empty entry of each repeated field: (field number, its list).
            var bus = new MseBusInfo();
            var christmas = new MseChristmasInfo();
            // Each row holds a reply, followed by pairs of a field number and the name of the list
            // member that field fills.
            var replies = new object[][]
            {
                new object[] { new MseBusFriendDeal(), 2u, "award" },
                new object[] { bus, 4u, "friendRouteList", 5u, "friendDealList" },
                new object[] { new MseBusReward(), 2u, "award" },
                new object[] { new MseChallengeInfo(), 6u, "ownerChallengerList", 7u, "ownerHelpList", 19u, "challengerHelpList" },
                new object[] { christmas, 6u, "helpers" },
                new object[] { new MseCupInfo(), 1u, "cupinfo" },
                new object[] { new MsePopUp(), 3u, "itemId", 4u, "itemNum" },
                new object[] { new MseWheelInfo(), 3u, "buttons", 6u, "halpers", 9u, "friendLvl" },
            };
            foreach (object[] reply in replies)
            {
                Decode((IMsg)reply[0], "msg-lists", m =>
                {
                    // One empty nested message per listed field, so each named list must end with
                    // exactly one entry.
                    for (int i = 1; i < reply.Length; i += 2) Msg(m, (uint)reply[i], e => { });
                });
                for (int i = 2; i < reply.Length; i += 2)
                {
                    // The member is read by name; the failure text names the type and member that
                    // came out wrong.
                    Assert.True(FormDriver.Get<ArrayList>(reply[0], (string)reply[i]).Count == 1, reply[0].GetType().Name + "." + reply[i]);
                }
            }
            // All these replies were decoded for the same account, so one state holds the BusInfo
            // and ChristmasInfo decoded above.
            GameState s = SessionState.GetState("msg-lists");
            Assert.Same(bus, s.BusInfo);
            Assert.Same(christmas, s.ChristmasInfo);

            // Friends are stored and merged into PendingList.
            var friends = new MseFriendList();
            // One empty friend entry in field 2.
            Decode(friends, "msg-lists", m => Msg(m, 2, f => { }));
            Assert.Same(friends, s.Friends);
            // PendingList must hold the same entries as friendList.
            Assert.Equal(friends.friendList, s.PendingList);

            // Lists of the entries inside replies: a path's route, a boss's awards, a guest's needs.
            var path = new MsePathFind();
            // Two levels of nesting: a path entry in field 1 holding one empty route entry in
            // field 2.
            Decode(path, "msg-lists", m => Msg(m, 1, p => Msg(p, 2, r => { })));
            Assert.Same(path, s.PathFind);
            Assert.Single(((PathInfo)path.path[0]).route);
            var boss = new MseIdleBossOnMapInfo();
            Decode(boss, "msg-lists", m => Msg(m, 1, b => Msg(b, 3, a => { })));
            Assert.Same(boss, s.IdleBossOnMap);
            Assert.Single(((IdleBossOnMap)boss.boss[0]).awardCur);
            var unlock = new MseUnLockInfo();
            // Three levels: an unlock list, a guest inside it, and that guest's field 3, whose
            // value 0 is appended to needType.
            Decode(unlock, "msg-lists", m => Msg(m, 1, l => Msg(l, 1, g => Int(g, 3, 0))));
            Assert.Equal(new ArrayList { 0 }, ((GuestUnLockInfo)((GuestUnlockList)unlock.guestList[0]).guestInfo[0]).needType);
        }

        [Fact]
        public void FieldsTheReaderDoesNotTakeAreSkippedByWireTypeAndLaterFieldsStillRead()
        {
            // Every message class: fields it has no member for, one of each wire type, are passed
            // over and the whole body is consumed. Left out: MceMapDetail reads nothing, and
            // ActionRecord and MseLimit log such a field through a text that is kept encoded.
            var leftOut = new[] { "MceMapDetail", "ActionRecord", "MseLimit" };
            var skipped = new System.Collections.Generic.List<string>();
            // Checks every concrete IMsg in the message assembly that has a public parameterless
            // constructor, the only kind Activator.CreateInstance can build here.
            foreach (Type type in typeof(IMsg).Assembly.GetTypes())
            {
                if (!typeof(IMsg).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null || Array.IndexOf(leftOut, type.Name) >= 0) continue;
                MyMemoryStream m = Bytes(w =>
                {
                    // One field of each wire type: varint, length-delimited, 64-bit and 32-bit;
                    // 300 is a two-byte varint, so skipping a single byte falls short.
                    Int(w, 100, 300);
                    Str(w, 101, "abc");
                    WriteUtils.writeTag(w, WireType.FIXED_64_BIT, 102);
                    // Fixed-width bodies of eight and four bytes follow their tags with no length
                    // prefix.
                    w.Write(new byte[8], 0, 8);
                    WriteUtils.writeTag(w, WireType.FIXED_32_BIT, 103);
                    w.Write(new byte[4], 0, 4);
                });
                var msg = (IMsg)Activator.CreateInstance(type);
                msg.WriteText("msg-skip");
                msg.WriteStream(m, (int)m.Length);
                // Failures are gathered as name@position instead of asserted at once, so one run
                // lists every type that stopped short and where it stopped.
                if (m.Position != m.Length) skipped.Add(type.Name + "@" + m.Position);
            }
            Assert.Empty(skipped);

            // Fields with a case but nothing to keep are consumed too: a two-byte varint in each,
            // and the whole body is read.
            var replies = new object[][]
            {
                new object[] { new MseCupInfo(), 2u, 3u },
                new object[] { new MseStartGroupBuying(), 3u },
                new object[] { new MseTalentShowHistory(), 2u, 3u },
                new object[] { new MseUnLockInfo(), 3u },
                new object[] { new MseTourGroupInfo(), 6u, 7u, 8u, 9u, 10u, 11u },
                new object[] { new MseInitEmployeeInfo(), 1u, 2u, 3u },
                new object[] { new MseIdleBossOnMapInfo(), 2u, 3u },
                new object[] { new MseTodayPickCount(), 1u, 2u, 3u },
                new object[] { new MseReadADMax(), 2u, 3u },
                new object[] { new MseReadMax(), 1u, 2u, 3u },
                new object[] { new MseRecentlyConsumeActions(), 1u, 2u, 3u },
                new object[] { new MseRecentlyFriendActions(), 1u, 2u, 3u },
                new object[] { new MseRecentlyMessageList(), 1u, 2u, 3u },
                new object[] { new MceBoxLotteryChange(), 3u },
                new object[] { new MceTourGroupLottery(), 3u },
                new object[] { new MceTalentShowBuy(), 2u, 3u },
                new object[] { new MceHeartbeat(), 1u, 2u, 3u },
            };
            foreach (object[] reply in replies)
            {
                Decode((IMsg)reply[0], "msg-skip", m =>
                {
                    // 300 again takes two bytes, so a case that reads a one-byte value, or
                    // nothing, leaves Position behind and Decode fails.
                    for (int i = 1; i < reply.Length; i++) Int(m, (uint)reply[i], 300);
                });
            }

            // Values that were read past and not kept: the lottery box and the group buy.
            var close = new MceBoxLotteryClose();
            Decode(close, "msg-skip", m => { Int(m, 1, 300); Int(m, 2, 300); });
            Assert.Equal(300, close.boxId);
            var group = new MseStartGroupBuying();
            // Field 2 appears twice between fields 1 and 3, and both ids are kept in order.
            Decode(group, "msg-skip", m => { Int(m, 1, 300); Int(m, 2, 41); Int(m, 2, 42); Int(m, 3, 300); });
            Assert.Equal(300, group.time);
            Assert.Equal(new ArrayList { 41, 42 }, group.groupbuyid);
            var pop = new MsePopUp();
            // An unknown string field comes first, and gold in field 2 must still be read after
            // it.
            Decode(pop, "msg-skip", m => { Str(m, 99, "x"); Int(m, 2, 300); });
            Assert.Equal(300, pop.gold);
        }

        [Fact]
        public void WriteLogLandsInTheAccountsHistory()
        {
            string seen = null;
            // Records the account and the line the logger reports, to compare with what the
            // history stored.
            Action<string, string> listener = (qq, line) => seen = qq + "|" + line;
            // LineWritten is reached through the type, so the handler is removed in finally to
            // keep it from seeing lines written by other tests.
            Diagnostics2.Logger.LineWritten += listener;
            try
            {
                Diagnostics2.Logger.WriteLog("msg-log", "shop opened");
            }
            finally
            {
                Diagnostics2.Logger.LineWritten -= listener;
            }
            ArrayList history = SessionState.GetState("msg-log").History;
            Assert.Single(history);
            // The stored line carries a prefix before the text, so only its ending is checked.
            Assert.EndsWith(" shop opened", (string)history[0]);
            // The event receives the same line the history stores, together with the account.
            Assert.Equal("msg-log|" + history[0], seen);
        }

        [Fact]
        public void ReaderRules()
        {
            // Negative int32: ten bytes on the wire; the same bytes as int64 give high -1.
            MyMemoryStream m = Bytes(w => { WriteUtils.write_TYPE_INT32(w, -5); WriteUtils.write_TYPE_INT32(w, -1); });
            // Both negative values are sign-extended to 64 bits, which takes ten varint bytes
            // each, 20 in all.
            Assert.Equal(20, m.Length);
            Assert.Equal(-5, ReadUtils.read_TYPE_INT32(m));
            // Reading the ten bytes of -1 as int64 gives all bits set: high -1 and LowWord
            // uint.MaxValue.
            Int64Parts minusOne = ReadUtils.read_TYPE_INT64(m);
            Assert.Equal(-1, minusOne.high);
            Assert.Equal(uint.MaxValue, minusOne.LowWord);

            // Multi-byte varints: 300 is 0xAC 0x02; a value above int.MaxValue stays unsigned.
            m = Bytes(w => { WriteUtils.write_TYPE_UINT32(w, 300); WriteUtils.write_TYPE_UINT32(w, 4000000000u); });
            // 300 is 100101100 in binary; its low seven bits 0101100 plus the continuation bit
            // give 0xAC, and the remaining bits 10 give 0x02.
            Assert.Equal(new byte[] { 0xAC, 0x02 }, new[] { m.GetBuffer()[0], m.GetBuffer()[1] });
            Assert.Equal(300u, ReadUtils.read_TYPE_UINT32(m));
            // 4000000000 is above int.MaxValue and still comes back whole as a uint.
            Assert.Equal(4000000000u, ReadUtils.read_TYPE_UINT32(m));

            // Packed ints: a byte length, then varints of any size, appended to the list.
            var list = new ArrayList { 9 };
            // The packed body is 14 bytes: 1 takes one byte, -2 takes ten and 70000 takes three;
            // the trailing 0x7F lies outside it.
            m = Bytes(w => { WriteUtils.write_TYPE_MESSAGE(w, new Raw(p => { WriteUtils.write_TYPE_INT32(p, 1); WriteUtils.write_TYPE_INT32(p, -2); WriteUtils.write_TYPE_INT32(p, 70000); })); w.WriteByte(0x7F); });
            // Values are appended after the existing 9, and reading stops at the declared length,
            // leaving 0x7F as the next byte.
            ReadUtils.readPackedRepeatedINT32(m, list);
            Assert.Equal(new ArrayList { 9, 1, -2, 70000 }, list);
            Assert.Equal(0x7F, m.ReadByte());

            // A nested message: MceSetItem's placements decode from the bytes they encode to, and
            // the outer field after them is still read.
            var request = new MceSetItem();
            // The first placement has an id and a negative x, so it exercises a string and a
            // ten-byte varint.
            request.actions.Add(new SetItem { fromtype = 0, direction = 3, id = "shelf-9", hasId = true, typeId = 3001, x = -1, y = 7 });
            request.actions.Add(new SetItem { fromtype = 1, direction = 5, typeId = 42, x = 2, y = 3 });
            var decoded = new MceSetItem();
            // The request's own encoding is decoded into a fresh MceSetItem, and the varint field
            // 2 written after it must also be consumed.
            Decode(decoded, "msg-reader", w => { request.WriteMemory(w); Int(w, 2, 1); });
            Assert.Equal(2, decoded.actions.Count);
            var a = (SetItem)decoded.actions[0];
            var b = (SetItem)decoded.actions[1];
            Assert.Equal(new object[] { 0, 3, "shelf-9", true, 3001, -1, 7 }, new object[] { a.fromtype, a.direction, a.id, a.hasId, a.typeId, a.x, a.y });
            // The second placement never set an id, so it decodes with id null and hasId false.
            Assert.Equal(new object[] { 1, 5, null, false, 42, 2, 3 }, new object[] { b.fromtype, b.direction, b.id, b.hasId, b.typeId, b.x, b.y });
        }
    }
}
