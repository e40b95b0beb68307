/// <summary>
/// Keeps ints masked in memory (VarInt): a value is stored XORed with the key and read back by
/// XORing again, so the plain number never sits in a field.
/// </summary>
public class DataLock
{
    private const int LOCK_KEY = 0x5A3C96E1;

    private static DataLock s_Instance;

    public static DataLock Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new DataLock();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Plain value of a stored (masked) int.
    /// </summary>
    public int getintLockedValue(int iStored)
    {
        return iStored ^ LOCK_KEY;
    }

    /// <summary>
    /// Masked form of a plain int, to store.
    /// </summary>
    public int getintUnLockedValue(int iValue)
    {
        return iValue ^ LOCK_KEY;
    }
}
