/*
 * Pairs a numeric command id with a message name.
 */
namespace cs {
	public class CSMsgData
	{
		public int Cmd;
		public string msgName;
	}
}
