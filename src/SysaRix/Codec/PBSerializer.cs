using System.IO;

namespace SysaRix.Codec
{
    /// <summary>
    /// Protobuf (de)serialization of the protocol messages through protobuf-net, in the static
    /// and the extension forms the modules call.
    /// </summary>
    public static class PBSerializer
    {
        public static byte[] NSerialize<T>(this T msg)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        public static T NDeserialize<T>(this byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes ?? new byte[0]))
            {
                return ProtoBuf.Serializer.Deserialize<T>(ms);
            }
        }
    }
}
