/*
 * Decodes a tagged binary message into a group number, a needed-item count, a day and two lists of
 * TourGroupInfo entries. It then stores the decoded instance on the GameState found through qq.
 * WriteText must run before WriteStream, because that lookup uses the stored qq. WriteMemory
 * writes nothing to the stream.
 */
using System.Collections;
using System.IO;
using App.Game;
using App.Session2;
using Diagnostics2;
namespace net.zaltaro.game.logic.msg
{
	internal class MseTourGroupInfo: IMsg
	{
		public int groupNum;
		public int needItemNum;
		public int day;
		/// <summary>
		/// Repeated fields 4 and 5 append here. Both lists are created in the constructor, so they
		/// are empty rather than null when no entries arrive.
		/// </summary>
		public ArrayList stop;
		public ArrayList wait;
		public string qq;
		public MseTourGroupInfo()
		{
			stop=new ArrayList();
			wait=new ArrayList();
			
			
		}
		public void WriteText(string qq)
		{
			this.qq=qq;	
		}
		public void WriteStream(MemoryStream mem, int len)
		{
			int pos=(int)mem.Position;
			// Reads key/value pairs until len bytes past the start position are consumed, so a len
			// of 0 or less leaves every field at its default. Each key packs the field number and
			// wire type as in the protobuf wire format: a key of 34 gives field 34>>3 = 4 and wire
			// type 34&7 = 2.
			while(mem.Position-pos < len) {
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wiretype = (int)tag & 0x7;
				int field = (int)tag >> 3;
				
				switch (field) {
					case 1:
						this.groupNum=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 2:
						this.needItemNum=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 3:
						this.day=(ReadUtils.read_TYPE_INT32(mem));
						break;
					case 4:
						this.stop.Add(ReadUtils.read_TYPE_MESSAGE(mem, new TourGroupInfo()));
						break;
					case 5:
						this.wait.Add(ReadUtils.read_TYPE_MESSAGE(mem, new TourGroupInfo()));
						break;
					case 6:
						// Fields 6 to 11 are skipped by wire type without the log call that the
						// default branch makes.
						ReadUtils.skipField(mem, wiretype);
						break;
					case 7:
						ReadUtils.skipField(mem, wiretype);
						break;
					case 8:
						ReadUtils.skipField(mem, wiretype);
						break;
					case 9:
						ReadUtils.skipField(mem, wiretype);
						break;
					case 10:
						ReadUtils.skipField(mem, wiretype);
						break;
					case 11:
						ReadUtils.skipField(mem, wiretype);
						break;
					default://skip unknow field,和wiershark找到位置
						ReadUtils.skipField(mem, wiretype);
						Logger.ForwardIfEnabled(this.GetType().Name + TourGroupErrors.GetString(1644068107, 521818943, 1528214907));
						break;
				}
				
			};
			GameState state=SessionState.GetState(qq);
			// Any exception raised while clearing the previous value is swallowed, and this
			// instance is then stored in its place.
			try
			{
				state.TourGroupInfo=null;
			}
			catch{}
			state.TourGroupInfo=this;

			return;

		}
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
