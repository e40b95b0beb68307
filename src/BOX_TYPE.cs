/*
 * Box tiers Free, Silver and Golden; the ProtoContract attribute marks the enum for protobuf-net.
 */
using ProtoBuf;


[ProtoContract]
public enum BOX_TYPE
{
    Free = 0,
    Silver = 1,
    Golden = 2
}
