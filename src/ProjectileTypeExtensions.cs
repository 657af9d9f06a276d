/// <summary>
/// Extension methods on ProjectileType that map each projectile to its resource path and to flags
/// for spit and for which object categories it can hit.
/// </summary>
public static class ProjectileTypeExtensions 
{
	/// <summary>
	/// Only the six listed types have a path; any other value, including one added to the enum
	/// later without a case here, throws at runtime.
	/// </summary>
	public static string ResourcePath(this ProjectileType a_projectile)
	{
		switch(a_projectile)
		{
		case ProjectileType.PROJECTILE_WormSpit:
				return "Weapons/Projectiles/Worm Spit";
		case ProjectileType.PROJECTILE_FlySpit:
			return "Weapons/Projectiles/Fly Spit";
		case ProjectileType.PROJECTILE_BruteRock:
			return "Weapons/Projectiles/BruteRock";
		case ProjectileType.PROJECTILE_BruteBomb:
			return "Weapons/Projectiles/BruteBomb";
		case ProjectileType.PROJECTILE_FireBomb:
			return "Weapons/Projectiles/BruteFireBomb";
		case ProjectileType.PROJECTILE_DissolvePot:
			return "Weapons/Projectiles/DissolvePot";
		}
		
		throw new System.Exception("Invalid Projectile Type");
	}

	/// <summary>
	/// Only worm spit and fly spit count as spit; every other type falls through to false.
	/// </summary>
	public static bool IsSpit(this ProjectileType a_projectile)
	{
		switch(a_projectile)
		{
		case ProjectileType.PROJECTILE_WormSpit:
		case ProjectileType.PROJECTILE_FlySpit:
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Defaults to true, so only DissolvePot is excluded.
	/// </summary>
	public static bool HitsCharacters(this ProjectileType a_projectile)
	{
		switch(a_projectile)
		{
			
		case ProjectileType.PROJECTILE_DissolvePot:
			return false;
		}	
		
		return true;
	}
	
	/// <summary>
	/// Same rule as HitsCharacters: DissolvePot is the only type that returns false.
	/// </summary>
	public static bool HitsDynamicObjects(this ProjectileType a_projectile)
	{
		switch(a_projectile)
		{
			
		case ProjectileType.PROJECTILE_DissolvePot:
			return false;
		}	
		
		return true;
	}
	
	/// <summary>
	/// Returns true for every type, including DissolvePot, unlike the other Hits checks.
	/// </summary>
	public static bool HitsSeasonal(this ProjectileType a_projectile)
	{
		return true;
	}
	
	/// <summary>
	/// DissolvePot again returns false; all others return true.
	/// </summary>
	public static bool HitsMiscellaneous(this ProjectileType a_projectile)
	{
		switch(a_projectile)
		{			
		case ProjectileType.PROJECTILE_DissolvePot:
			return false;
		}	
		
		return true;
	}
}
