// Stand-in for protobuf-net's TypeModel.CallbackType, which the package keeps protected
// internal, for src/ProtoBuf/Serializers/IProtoTypeSerializer. Declared in ProtoBuf.Serializers,
// where that file looks first, so that the package's public ProtoBuf.Meta.TypeModel stays the
// one every other file sees.
namespace ProtoBuf.Serializers
{
    internal static class TypeModel
    {
        /// <summary>
        /// The points of a message's life at which its own callbacks run.
        /// </summary>
        internal enum CallbackType
        {
            BeforeSerialize,
            AfterSerialize,
            BeforeDeserialize,
            AfterDeserialize
        }
    }
}
