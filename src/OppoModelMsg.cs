using UnityEngine;

/// <summary>
/// Whether this phone is one of the models that the server's config (kind 5) lists; those pay
/// through the third-party channel.
/// </summary>
public class OppoModelMsg : SingleTon<OppoModelMsg>
{
    public bool isBelongOppoModel()
    {
        string model = SkyNet.getModel();
        if (string.IsNullOrEmpty(model))
        {
            return false;
        }
        OppoModelData[] models = ServerConfig.Instance.GetOppoModelData();
        if (models == null)
        {
            return false;
        }
        for (int i = 0; i < models.Length; i++)
        {
            if (models[i] != null && model.Equals(models[i].field))
            {
                return true;
            }
        }
        return false;
    }
}
