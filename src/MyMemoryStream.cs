/*
 * Extends MemoryStream with paired block bookkeeping kept in a side stream. beginBlock records
 * offsets for the current position. The matching endBlock writes the block's byte length into this
 * stream after its data, then records where the data and the length end. Each endBlock call must
 * receive the offset its beginBlock returned.
 */
using System;
using System.IO;
using net.zaltaro.common;
namespace net.zaltaro.game.logic.msg
{
	using System;
	using System.IO;
	class MyMemoryStream:MemoryStream
	{
		private MemoryStream bytearray;
		
		/// <summary>
		/// Appends four 4-byte slots: the position, an end placeholder, a size placeholder and the
		/// header start. Example with an empty side stream: after the first write its length is 4,
		/// 4 % 8 == 4 passes, 4 is returned, and the slots end at 16.
		/// </summary>
		public int beginBlock()
		{
			byte[] positionBytes = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(positionBytes, 0, positionBytes.Length);
			int blockOffset = ((int)bytearray.Length);
			if ((blockOffset % 8) != 4)
			{
				throw new Exception();
			}
			byte[] endpos = DataUtil.int2Byte(0);
			bytearray.Write(endpos, 0, endpos.Length);
			byte[] dataSizeBy = DataUtil.int2Byte(0);
			bytearray.Write(dataSizeBy, 0, dataSizeBy.Length);
			
			byte[] headstart = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(headstart, 0, headstart.Length);
			return blockOffset;
		}
		
		
		public void endBlock(int blockOffset)
		{
			if ((bytearray.Length % 8) != 0)
			{
				throw new Exception();
			}
			// Continuing the example: length 16 passes the check and the end position goes to 16.
			// The header start is read back from 12, and the end position overwrites slot 4.
			// Position minus start is written here, the new position fills slot 8, and a final
			// entry at 20 brings the side stream to 24.
			byte[] endpos = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(endpos, 0, endpos.Length);//写入结束位置
			bytearray.Position=blockOffset + 8;
			byte[] startpos = new byte[4];
			bytearray.Read(startpos,0,4);//读取头起始位置
			int start = DataUtil.byte2Int(startpos);
			
			bytearray.Position=blockOffset;
			endpos = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(endpos, 0, endpos.Length);//写入结束位置
			WriteUtils.write_TYPE_UINT32(this,(uint)(this.Position - start));//写入数据长度
			//上面写入值再写入位置
			endpos = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(endpos, 0, endpos.Length);
			
			//下面一行是为了将位置再定位到最后
			bytearray.Position = bytearray.Length;
			endpos = DataUtil.int2Byte((int)this.Position);
			bytearray.Write(endpos, 0, endpos.Length);//结束位置
			
		}
	}
}
