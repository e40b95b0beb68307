/*
 * Pairs a task config with optional friend data. ConditionValue is the score threshold: the
 * friend's top score for friend tasks, otherwise the config text parsed as an int, and 0 when the
 * relevant source is null.
 */
using DataTable;

public class ConfigGamingTask
{
    public Cfg_GamingTaskConfig m_kConfigTask;
    public bool m_bFriendTask;
    public FriendData m_kFriendData;

    public int ConditionValue
    {
        get
        {
            if (m_bFriendTask)
            {
                return (m_kFriendData == null ? 0 : m_kFriendData.topScore);
            }
            else
            {
                return (m_kConfigTask == null ? 0 : int.Parse(m_kConfigTask.ConditionValue));
            }
        }
    }
}
