/*
 * Returns an empty string for every url, meaning there is no canned reply.
 */
using UnityEngine;

/// <summary>
/// 用来客户端服务器通信(单机模式)
/// </summary>
public class CheatedNetWork
{
    public static string GetCheatedReturnByUrl(string url)
    {
        return string.Empty;
        
    }


}
