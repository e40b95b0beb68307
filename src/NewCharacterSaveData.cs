/// <summary>
/// Empty SaveAble subclass with only a parameterless constructor and no fields.
/// </summary>
public class NewCharacterSaveData : SaveAble
{
    public NewCharacterSaveData()
    {
    }
}
