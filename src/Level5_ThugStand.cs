using UnityEngine;

/// <summary>
/// A thug that stands on guard.
/// </summary>
public class Level5_ThugStand : EnemyMovement
{
}
