/*
 * Wraps a string serializer so that Uri members are stored as their AbsoluteUri text and rebuilt
 * from that text on read.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    sealed class UriDecorator : ProtoDecoratorBase
    {
        private static readonly System.Type expectedType = typeof(Uri);
        public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail) { }
        public override System.Type ExpectedType { get { return expectedType; } }
        public override bool RequiresOldValue { get { return false; } }
        public override bool ReturnsValue { get { return true; } }

        public override void Write(object value, ProtoWriter dest)
        {
            Tail.Write(((Uri)value).AbsoluteUri, dest);
        }

        public override object Read(object value, ProtoReader source)
        {
            var s = (string)Tail.Read(null, source);
            // An empty string reads back as null rather than a Uri. Any other text goes to the Uri
            // constructor, which throws on text it cannot parse.
            return s.Length == 0 ? null : new Uri(s);
        }
    }

}
