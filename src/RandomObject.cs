/// <summary>
/// Exposes an integer weight for each object that takes part in weighted picking.
/// </summary>
public interface RandomObject
{
    int GetWeight();
}
