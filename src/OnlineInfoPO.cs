/*
 * Protobuf record for one online entry: an id, description, a day and an onlineTime int, reward
 * type and value, and an icon string.
 */
using ProtoBuf;

[ProtoContract(Name = @"OnlineInfoPO")]
public class OnlineInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des;
    /// <summary>
    /// day and onlineTime are plain ints with no unit conversion here. Whatever unit the data uses
    /// is what is read back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day;
    [global::ProtoBuf.ProtoMember(4, Name = @"onlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onlineTime;
    [global::ProtoBuf.ProtoMember(5, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardType;
    [global::ProtoBuf.ProtoMember(6, Name = @"rewardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardValue;
    [global::ProtoBuf.ProtoMember(7, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon;
}
