/// <summary>
/// The enemies' projectiles, each with its prefab.
/// </summary>
public enum ProjectileType
{
	PROJECTILE_WormSpit,
	PROJECTILE_FlySpit,
	PROJECTILE_BruteRock,
	PROJECTILE_BruteBomb,
	PROJECTILE_FireBomb,
	PROJECTILE_DissolvePot,
}
