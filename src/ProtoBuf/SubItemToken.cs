#if !NO_RUNTIME
using ProtoBuf.Meta;
#endif
namespace ProtoBuf
{
    public struct SubItemToken
    {
        internal readonly int value;
        internal SubItemToken(int value) { this.value = value; }
    }
}
