/// <summary>
/// error_code of the server's answers.
/// </summary>
public enum NetErrorCode
{
    SUCCESS = 0,
}
