/// <summary>
/// Sorts DamageType values into independent yes/no groups for parrying, hazards, lingering damage
/// and breath attacks. Each method is a plain switch whose default returns false, so an unlisted or
/// newly added damage type is reported as none of these and nothing throws. The narrower parry
/// checks break up the CanParry set: together the projectile, destroyable and non-destroyable
/// groups cover every type CanParry accepts except DAMAGE_Melee, which only the general check
/// admits.
/// </summary>
public static class DamageTypeExtension {

    public static bool CanParry(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_Melee :
            case DamageType.DAMAGE_Spell :
            case DamageType.DAMAGE_GenericProjectile :
            case DamageType.DAMAGE_FlamingProjectile :
            case DamageType.DAMAGE_LivingSpit :
            case DamageType.DAMAGE_DancingProjectile :
            case DamageType.DAMAGE_Slime :
                return true;
            default :
                return false;
        }
    }

    /// <summary>
    /// Subset of CanParry. CanParryProjectileWormspit (generic and flaming) and
    /// CanParryProjectileSpell (spell) split this set between them with no overlap.
    /// </summary>
    public static bool CanParryProjectile(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_GenericProjectile :
            case DamageType.DAMAGE_FlamingProjectile :
            case DamageType.DAMAGE_Spell :
                return true;
            default :
                return false;
        }
    }

    public static bool CanParryProjectileWormspit(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_GenericProjectile :
            case DamageType.DAMAGE_FlamingProjectile :
                return true;
            default :
                return false;
        }
    }

    public static bool CanParryProjectileSpell(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_Spell :
                return true;
            default :
                return false;
        }
    }

    /// <summary>
    /// Takes the two parryable types that none of the projectile checks accept; together with
    /// CanParryNonDestroyable they complete the parryable set apart from melee.
    /// </summary>
    public static bool CanParryDestroyable(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_LivingSpit :
            case DamageType.DAMAGE_DancingProjectile :
                return true;
            default :
                return false;
        }
    }

    public static bool CanParryNonDestroyable(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_Slime :
                return true;
            default :
                return false;
        }
    }

    public static bool IsHazard(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_Spikes :
                return true;
            default :
                return false;
        }
    }

    /// <summary>
    /// Overlaps other groups: DAMAGE_LivingSpit is also parryable and DAMAGE_LokiBreath is also a
    /// breath, while DAMAGE_GenericBreath is a breath that is not persistent.
    /// </summary>
    public static bool IsPersistant(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_LokiBreath :
            case DamageType.DAMAGE_LivingSpit :
            case DamageType.DAMAGE_GranBwa :
            case DamageType.DAMAGE_FireDOT :
            case DamageType.DAMAGE_PoisonDOT :
            case DamageType.DAMAGE_PoisonAura :
                return true;
            default :
                return false;
        }
    }

    public static bool IsBreath(this DamageType a_type) {
        switch (a_type) {
            case DamageType.DAMAGE_GenericBreath :
            case DamageType.DAMAGE_LokiBreath :
                return true;
            default :
                return false;
        }
    }
}
