/*
 * Protobuf record for one prop with id, name, desc and icon. Tags 1 to 4 fix the wire layout, so
 * fields can be renamed but their tags must stay.
 */
using ProtoBuf;

[ProtoContract(Name = @"PropInfoPO")]
public class PropInfoPO
{

    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    [global::ProtoBuf.ProtoMember(3, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc;
    [global::ProtoBuf.ProtoMember(4, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon;
}
