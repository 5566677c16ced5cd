/*
 * Bundles any number of TableStatus entries as repeated field 1 so several tables can be reported
 * in one message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"TableStatusList")]
    public class TableStatusList : IExtensible
    {
        /// <summary>
        /// Created up front and never null; an empty list adds nothing to the output.
        /// </summary>
        private readonly List<TableStatus> _list = new List<TableStatus>();
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<TableStatus> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
