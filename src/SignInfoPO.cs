/*
 * Protobuf record SignInfoPO with an id, des text, an int reward type, an int rewardId and an icon
 * string.
 */
using ProtoBuf;

[ProtoContract(Name = @"SignInfoPO")]
public class SignInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des;
    [global::ProtoBuf.ProtoMember(3, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardType;
    /// <summary>
    /// Tag 4 here is rewardId, where MedalInfoPO's tag 4 is rewardValue; both are plain varint
    /// ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardId;
    [global::ProtoBuf.ProtoMember(5, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon;
}
