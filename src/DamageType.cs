/// <summary>
/// What dealt a hit; decides whether it can be parried, persists or counts as a breath.
/// </summary>
public enum DamageType
{
	DAMAGE_None,
	DAMAGE_GenericAspect,
	DAMAGE_Melee,
	DAMAGE_BalorShockwave,
	DAMAGE_FireDOT,
	DAMAGE_PoisonDOT,
	DAMAGE_GenericBreath,
	DAMAGE_Spell,
	DAMAGE_GenericLaunch,
	DAMAGE_FrozenLaunch,
	DAMAGE_Pot,
	DAMAGE_GenericProjectile,
	DAMAGE_FlamingProjectile,
	DAMAGE_LivingSpit,
	DAMAGE_DancingProjectile,
	DAMAGE_Slime,
	DAMAGE_Spikes,
	DAMAGE_LokiBreath,
	DAMAGE_GranBwa,
	DAMAGE_PoisonAura,
}
