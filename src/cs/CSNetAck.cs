/*
 * Carries a command id with a reply payload, as bytes or as text.
 */
using LuaInterface;

namespace cs {
	public class CSNetAck
	{
		public CSNetAck(int cmd)
		{
			Cmd = cmd;
		}

		public int Cmd;
        [LuaByteBuffer]
        public byte[] data;
        public string str_Data;
	}
}
