/*
 * Turns a module's size setting into a multiplier for enemy spawn points. Fixed sizes use constant
 * factors, and Custom uses a per-instance value.
 */
using UnityEngine;

public class ModuleInfo : MonoBehaviour
{
    const float m_smallSizeEnemyPointScaler = 0.6f;
    const float m_mediumSizeEnemyPointScaler = 1.0f;
    /// <summary>
    /// For example, 10 scaled by the large factor gives 14.
    /// </summary>
    const float m_largeSizeEnemyPointScaler = 1.4f;

    public enum Size
    {
        SIZE_Small,
        SIZE_Medium,
        SIZE_Large,
        SIZE_Custom,
    }

    public Size m_moduleSize = Size.SIZE_Medium;
    /// <summary>
    /// This value is read only when the size is SIZE_Custom.
    /// </summary>
    public float m_customPointsScaler = 1.0f;

    public float EnemySpawnPointScaler
    {
        get
        {
            switch( m_moduleSize )
            {
            case Size.SIZE_Small:
                return m_smallSizeEnemyPointScaler;
            case Size.SIZE_Medium:
                return m_mediumSizeEnemyPointScaler;
            case Size.SIZE_Large:
                return m_largeSizeEnemyPointScaler;
            case Size.SIZE_Custom:
                return m_customPointsScaler;
            default:
                // Any enum value not listed above falls back to the medium factor of 1.0.
                return m_mediumSizeEnemyPointScaler;
            }
        }

    }
}
