/*
 * Decodes protobuf-style wire data into the message objects PathInfo and PriceItem, and gives
 * PointXY value equality. Each WriteStream reads a tag varint from the stream, splits it into wire
 * type and field number, and stores the value in the matching field. Unknown field numbers are
 * skipped by wire type and logged. Repeated fields append to lists created before reading starts,
 * so their entries accumulate in wire order.
 */
namespace net.zaltaro.game.logic.msg
{
	using Jayrock.Json.Conversion;
	using log4net;
	using System.Collections;
	using System.IO;
	using System.Web;
	
	internal partial class PathInfo : IMsg
	{
		
		public int pathId;
		
		private bool hasPathId;
		
		/// <summary>
		/// Holds one RouteInfo per field-2 entry, added in the order they appear on the wire.
		/// </summary>
		public System.Collections.ArrayList route = new System.Collections.ArrayList();
		
		public string qq;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteStream(System.IO.MemoryStream mem, int len)
		{
			// The limit is measured from where this message starts, so len covers only this
			// message's bytes. The check runs before each tag, so a field is always read whole
			// even if it ends past the limit.
			int start = (int)mem.Position;
			while (mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				// The low three bits are the wire type and the rest is the field number. For
				// example, tag 0x12 (18) gives wire type 2 and field 2.
				int wireType = (int)tag & 7;
				int fieldNumber = (int)tag >> 3;
				switch (fieldNumber)
				{
					case 1:
					{
						this.pathId = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 2:
					{
						// Each occurrence appends a new RouteInfo, so several field-2 entries
						// produce several list items rather than overwriting one.
						this.route.Add(ReadUtils.read_TYPE_MESSAGE(mem, new RouteInfo()));
						break;
					}
					default:
					{
						// Skipping by wire type moves the stream past the unknown value so the
						// next tag is read from the right place. The log line records the type
						// name and the field number.
						ReadUtils.skipField(mem, wireType);
						Diagnostics2.Logger.ForwardIfEnabled((this.GetType().Name + "消息解析失败，解析出position=" + fieldNumber));
						break;
					}
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
	
	internal partial class PointXY
	{
		
		public int x;
		
		public int y;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// Two instances are equal only when both x and y match. Null or a non-PointXY argument
			// returns false.
			PointXY b = obj as PointXY;
			if (b != null
						&& (b.x == this.x) 
						&& (b.y == this.y))
			{
				return true;
			}
			return false;
		}
	}
	
	internal class PriceItem : IMsg
	{
		
		public int typeId;
		
		public int pricetype;
		
		public int price;
		
		public int sellprice;
		
		public int systemsellprice;
		
		public int rose;
		
		public System.Collections.ArrayList materialIds;
		
		public System.Collections.ArrayList materialNum;
		
		public int timeSecond;
		
		public bool islock;
		
		public int guest;
		
		public string qq;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriceItem()
		{
			materialIds = new System.Collections.ArrayList();
			materialNum = new System.Collections.ArrayList();
			// islock stays true unless field 10 is present on the wire.
			islock = true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteText(string qq)
		{
			this.qq = qq;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteStream(System.IO.MemoryStream mem, int len)
		{
			int start = (int)mem.Position;
			while (mem.Position - start < len)
			{
				uint tag = ReadUtils.read_TYPE_UINT32(mem);
				int wireType = (int)tag & 7;
				int fieldNumber = (int)tag >> 3;
				switch (fieldNumber)
				{
					case 1:
					{
						this.typeId = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 2:
					{
						// On the wire, field 2 is price and field 3 is pricetype, which is not the
						// order the fields are declared in.
						this.price = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 3:
					{
						this.pricetype = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 4:
					{
						this.sellprice = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 5:
					{
						this.systemsellprice = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 6:
					{
						this.rose = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 7:
					{
						// Packed and unpacked encodings are both accepted. Tag 0x3A (field 7, wire
						// type 2) reads a length-prefixed run of ints. Tag 0x38 (field 7, wire
						// type 0) adds a single int.
						if (wireType == (int)WireType.LENGTH_DELIMITED)
						{
							ReadUtils.readPackedRepeatedINT32(mem, this.materialIds);
						}
						else
						{
							this.materialIds.Add(ReadUtils.read_TYPE_INT32(mem));
						}
						break;
					}
					case 8:
					{
						if (wireType == (int)WireType.LENGTH_DELIMITED)
						{
							// Uses the same packed-or-single handling as materialIds. Both lists
							// are filled independently, so their lengths are not checked against
							// each other.
							ReadUtils.readPackedRepeatedINT32(mem, this.materialNum);
						}
						else
						{
							this.materialNum.Add(ReadUtils.read_TYPE_INT32(mem));
						}
						break;
					}
					case 9:
					{
						this.timeSecond = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					case 10:
					{
						this.islock = ReadUtils.read_TYPE_BOOL(mem);
						break;
					}
					case 11:
					{
						this.guest = ReadUtils.read_TYPE_INT32(mem);
						break;
					}
					default:
					{
						ReadUtils.skipField(mem, wireType);
						Diagnostics2.Logger.ForwardIfEnabled((this.GetType().Name + "消息解析失败，解析出position=" + fieldNumber));
						break;
					}
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteMemory(MyMemoryStream mem)
		{
		}
	}
}
