using UnityEngine;

/// <summary> 
/// Fortuna Aspect - changes the current aspect to another aspect at random 
/// </summary>
public class AspectOfFortuna : Aspect
{
	private static Texture2D s_aspectIcon = null;

	public AspectOfFortuna()
	{
		m_type = AspectType.ASPECT_Fortuna;
		if ( s_aspectIcon != null )
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_fortuna" ) as Texture2D;
			s_aspectIcon = m_icon;
		}
	}

	/// <summary>
	/// Grab a random aspect
	/// </summary>
	/// <returns></returns>
	public Aspect GetRandomAspect()
	{
		// grab a random Aspect enum
		AspectType randomAspectToMake = AspectType.ASPECT_Invalid;
		// Every enum value is a candidate, including the sentinel values rejected below.
		AspectType[] values = System.Enum.GetValues( typeof( AspectType ) ) as AspectType[];
		do
		{
			// random type
			randomAspectToMake = values[ Random.Range( 0, values.Length ) ];
		} // repeat until we get a good value and not invalid, fortuna, or max
		// Fortuna, Invalid and Max are rejected, so Fortuna never yields itself or a sentinel.
		while ( randomAspectToMake == AspectType.ASPECT_Fortuna ||
				randomAspectToMake == AspectType.ASPECT_Invalid ||
				randomAspectToMake == AspectType.ASPECT_Max );

		// create a new aspect based on the random aspect type
		Aspect newAspect = null;
		try
		{
			// Maps the enum name to a class name, for example ASPECT_Hermes to "AspectOfHermes".
			// The class must exist under exactly that name with a parameterless constructor.
			System.Type createType = System.Type.GetType( "AspectOf" + randomAspectToMake.ToString().Substring( "ASPECT_".Length ) );
			newAspect = System.Activator.CreateInstance( createType ) as Aspect;
		}
		catch
		{
			// If no such type exists, the failure is logged and null is returned, so callers must
			// handle a null aspect.
			Debug.LogError( "Attempting To Create An Aspect In AspectOfFortuna That Does Not Exist " + randomAspectToMake );
		}

		return newAspect;
	}

	/// <summary>
	/// The name of the aspect in info
	/// </summary>
	/// <returns>the name</returns>
	public override string GetAspectNameInfo()
	{
		return Localize.String( "Blessing Of Fortuna" );
	}

	/// <summary>
	/// The weapon info of the aspect in info
	/// </summary>
	/// <returns>the weapon info text</returns>
	public override string GetAspectWeaponInfo()
	{
		return Localize.String( "???" );
	}

	/// <summary>
	/// The spell info of the aspect in info
	/// </summary>
	/// <returns>the spell info text</returns>
	public override string GetAspectSpellInfo()
	{	
		return Localize.String( "???" );
	}

	/// <summary>
	/// The player info of the aspect in info
	/// </summary>
	/// <returns>the player info text</returns>
	public override string GetAspectPlayerInfo()
	{
		return Localize.String( "???" );
	}

	/// <summary>
	/// The flavor info of the aspect in info
	/// </summary>
	/// <returns>the flavor info text</returns>
	public override string GetAspectFlavorInfo()
	{
		return Localize.String( "\"Fortuna favors the bold...\"" );
	}


	/// <summary>
	/// Get the aspect's icon
	/// </summary>
	/// <returns></returns>
	public static Texture2D GetAspectIcon()
	{
		if ( s_aspectIcon == null )
		{
			s_aspectIcon = Resources.Load( "AspectIcons/aspect_fortuna" ) as Texture2D;
		}

		return s_aspectIcon;
	}
}
