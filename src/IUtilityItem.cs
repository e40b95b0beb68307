/// <summary>
/// An item set up from data of any type D, which later closes itself.
/// </summary>
public interface IUtilityItem
{
    void Setup<D>(D data);
    void CloseSelf();
}
