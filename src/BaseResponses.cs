/*
 * Groups a return code, a message, an error code and a server time for one response.
 */
using UnityEngine;

public struct BaseResponses
{
    int nRet;
    string strMsg;
    int nErrorCode;
    ulong tServerTime;
}
