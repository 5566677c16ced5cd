/*
 * A heartbeat request with no fields of its own; its body is empty unless unknown fields were kept
 * in its extension object.
 */
using System;
using ProtoBuf;

namespace platformServer.heartBeat.c2s
{
    /// <summary>
    /// 心跳包请求
    /// </summary>
    [Serializable, ProtoContract(Name = @"HeartBeat")]
    public class HeartBeat : IExtensible
    {

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
