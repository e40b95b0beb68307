// Stand-in for protobuf-net's internal ProtoDecoratorBase (the package keeps it internal), the
// base of src/ProtoBuf/Serializers/UriDecorator: a serializer that wraps another one, its Tail.
namespace ProtoBuf.Serializers
{
    internal abstract class ProtoDecoratorBase : IProtoSerializer
    {
        protected readonly IProtoSerializer Tail;

        protected ProtoDecoratorBase(IProtoSerializer tail)
        {
            this.Tail = tail;
        }

        public abstract System.Type ExpectedType { get; }
        public abstract bool RequiresOldValue { get; }
        public abstract bool ReturnsValue { get; }
        public abstract void Write(object value, ProtoWriter dest);
        public abstract object Read(object value, ProtoReader source);
    }
}
