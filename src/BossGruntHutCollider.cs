using UnityEngine;

/// <summary>
/// The collider of the boss grunt's hut: blows that reach it are meant for the boss, the
/// Character at its root.
/// </summary>
public class BossGruntHutCollider : MonoBehaviour
{
}
