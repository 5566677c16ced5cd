/*
 * A heartbeat response with no declared fields; it serializes to an empty body apart from any
 * unknown fields held in its extension object.
 */
using System;
using ProtoBuf;

namespace platformServer.heartBeat.s2c
{
    /// <summary>
    /// 心跳包响应
    /// </summary>
    [Serializable, ProtoContract(Name = @"HeartBeat")]
    public class HeartBeat : IExtensible
    {

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
