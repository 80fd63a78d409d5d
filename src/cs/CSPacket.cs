/*
 * Wraps protobuf-net to turn messages into byte arrays and back, using in-memory streams. A null
 * message serializes to null, and a null array deserializes to default(T).
 */
using System.IO;
using ProtoBuf;

namespace cs
{
    public class CSPacket
    {
        public static byte[] Serialize<T>(T msg)
        {
            byte[] data = null;

            if (msg != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Serializer.Serialize<T>(ms, msg);
                    data = ms.ToArray();
                }
            }

            return data;
        }

		// 非泛型打包，用于Lua
		public static byte[] Serialize(object msg)
		{
			byte[] data = null;

			if (msg != null)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					Serializer.NonGeneric.Serialize(ms, msg);
					data = ms.ToArray();
				}
			}

			return data;
		}
        /// <summary>
        /// Reads the whole array as one message of type T. A malformed input surfaces as a
        /// protobuf-net exception.
        /// </summary>
        public static T Deserialize<T>(byte[] message)
        {
            T ret = default(T);
            if (message != null)
            {
                using (MemoryStream ms = new MemoryStream(message))
                {
                    ret = Serializer.Deserialize<T>(ms);
                }
            }
            return ret;
        }
    }
}
