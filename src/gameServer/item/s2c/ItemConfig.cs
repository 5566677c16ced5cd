/*
 * Wraps a repeated list of Item messages under field 1 so a whole item table travels in one
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.item.s2c
{
    [Serializable, ProtoContract(Name=@"ItemConfig")]
    public class ItemConfig : IExtensible
    {
        /// <summary>
        /// Never null: decoding adds into this instance, and an empty list writes nothing.
        /// </summary>
        private readonly List<Item> _list = new List<Item>();
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<Item> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
