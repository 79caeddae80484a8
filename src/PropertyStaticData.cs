/*
 * Protobuf wrapper around one constants object, whose Init it forwards to.
 */
using UnityEngine;

using ProtoBuf;

[ProtoContract()]
public class PropertyStaticData
{
    [ProtoMember(1)]
    public ConstantsInfoStatic ConstantInfo;

    public void Init()
    {
        ConstantInfo.Init();
    }
}
