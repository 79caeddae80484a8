/*
 * Protobuf record under the contract name RadPacketInfoPO, holding an id, a name and an int money
 * value that has no fractional part.
 */
using ProtoBuf;

[ProtoContract(Name = @"RadPacketInfoPO")]
public class RadPacketInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    [global::ProtoBuf.ProtoMember(3, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money;
}
