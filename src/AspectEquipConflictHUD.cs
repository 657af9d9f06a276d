/*
 * A Unity component type nesting an enum of equip-conflict kinds.
 */
using UnityEngine;


public class AspectEquipConflictHUD : MonoBehaviour
{
   public enum ConflictType
    {
       CONFLICT_None = 0,
       CONFLICT_Weapon,
       CONFLICT_Spell,
       /// <summary>
       /// Equals 3, one past the last real kind, so it counts them.
       /// </summary>
       CONFLICT_Max,
   }
}
