/*
 * Holds a terrain piece's position, rotation quaternion and scale as protobuf fields 1 to 3.
 */
using ProtoBuf;
using UnityEngine;

[System.Serializable]
[ProtoContract]
public class TerrainTransformData
{
    [ProtoMember(1)]public ProptoVector3 position = new ProptoVector3();
    [ProtoMember(2)]public ProptoVector4 quaternion = new ProptoVector4();
    [ProtoMember(3)]public ProptoVector3 scale = new ProptoVector3();
}
