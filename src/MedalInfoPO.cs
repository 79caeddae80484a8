/*
 * Protobuf record for one medal: an id, description text, an int reward type and value, and an
 * icon string.
 */
using ProtoBuf;

[ProtoContract(Name = @"MedalInfoPO")]
public class MedalInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des;
    /// <summary>
    /// Both reward fields are plain varint ints, so a negative value would encode in ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardType;
    [global::ProtoBuf.ProtoMember(4, Name = @"rewardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardValue;
    [global::ProtoBuf.ProtoMember(5, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon;
}
