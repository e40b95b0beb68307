using UnityEngine;

/// <summary>
/// A prize entry shown in a reward tier row (RankAwardItem).
/// </summary>
public class RankEntityItem : MonoBehaviour
{
}
