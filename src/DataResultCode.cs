/*
 * Result codes with only a success value, 0, which is also the enum default.
 */
using ProtoBuf;


public enum DataResultCode
{
    DataResultCodeSuccess = 0
}
