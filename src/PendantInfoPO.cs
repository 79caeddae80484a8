/*
 * Protobuf record for one pendant: an id, a name, an unlock description, unlock type and level, a
 * resbId int and an icon_skin string.
 */
using ProtoBuf;

[ProtoContract(Name = @"PendantInfoPO")]
public class PendantInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    [global::ProtoBuf.ProtoMember(3, Name = @"unlockDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unlockDesc;
    /// <summary>
    /// unlockType and unlockLevel are separate ints, so a record can carry a level whatever its
    /// type. Nothing here ties the two together.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"unlockType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int unlockType;
    [global::ProtoBuf.ProtoMember(5, Name = @"unlockLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int unlockLevel;
    [global::ProtoBuf.ProtoMember(6, Name = @"resbId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resbId;
    [global::ProtoBuf.ProtoMember(7, Name = @"icon_skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon_skin;
}
