/*
 * Protobuf record for one sound entry: an id, a tip string, a resId int, pool size, type and
 * repeat type ints, and volume and time floats.
 */
using ProtoBuf;

[ProtoContract(Name = @"SoundInfoPO")]
public class SoundInfoPO
{
    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"tip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tip;
    [global::ProtoBuf.ProtoMember(3, Name = @"resId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resId;
    [global::ProtoBuf.ProtoMember(4, Name = @"poolsize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int poolsize;
    [global::ProtoBuf.ProtoMember(5, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type;
    [global::ProtoBuf.ProtoMember(6, Name = @"repeatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int repeatType;
    /// <summary>
    /// volume and time are four-byte fixed floats. Nothing here clamps volume to a range, so a
    /// value such as 1.5 loads as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name = @"volume", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float volume;
    [global::ProtoBuf.ProtoMember(8, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float time;
}
