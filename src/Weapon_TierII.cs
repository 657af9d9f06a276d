/*
 * Tier-two weapon that rolls its stats and colours when it wakes, then defines the tier's bonuses.
 * Awake picks a recovery time, damage, stagger damage and combo length for the weapon type, tints
 * the material with random colours, and then calls the base Awake. GiveAttachment draws a random
 * attachment type that the player has unlocked and that no tier-two weapon has been given yet. It
 * creates that attachment by reflection and gives it a random prefix or suffix, which
 * GetWeaponName then places around the base name. Each bonus getter returns a value only for its
 * matching weapon type or a forced proficiency. In every bonus, Hanuman gets the higher value.
 */
using UnityEngine;
using System;

public class Weapon_TierII : Weapon
{
	protected override void Awake()
	{
		switch( m_weaponType )
		{
			case WeaponType.TYPE_Razor:
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.25f, 0.24f ) * 100d ) / 100f;
				m_damage = UnityEngine.Random.Range( 60, 71 );
				m_staggerDamage = UnityEngine.Random.Range( 25, 30 );
				m_maxComboSwings = 4;
				break;

			case WeaponType.TYPE_NotchedSword:
				// Truncating to two decimals, a roll of 0.2873 gives 28.73, then 28, then 0.28
				// seconds.
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.25f, 0.29f ) * 100d ) / 100f;
				// The integer Random.Range excludes its maximum, so this yields 70 to 80
				// inclusive.
				m_damage = UnityEngine.Random.Range( 70, 81 );
				m_staggerDamage = UnityEngine.Random.Range( 30, 35 );
				m_maxComboSwings = 4;
				break;

			case WeaponType.TYPE_HeavyAxe:
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.35f, 0.40f ) * 100d ) / 100f;
				m_damage = UnityEngine.Random.Range( 100, 121 );
				m_staggerDamage = UnityEngine.Random.Range( 25, 30 );
				m_maxComboSwings = 4;
				break;

			case WeaponType.TYPE_Mace:
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.25f, 0.24f ) * 100d ) / 100f;
				m_damage = UnityEngine.Random.Range( 55, 66 );
				m_staggerDamage = UnityEngine.Random.Range( 35, 41 );
				m_maxComboSwings = 4;
				break;
			
			case WeaponType.TYPE_Finger:
				// This type uses a fixed recovery time and stagger damage instead of rolling them.
				m_mandatoryRecoveryTime = 0.27f;
				m_damage = UnityEngine.Random.Range( 65, 76 );
				m_staggerDamage = 25;
				m_maxComboSwings = 4;
				// Only the Finger and Gada types also get a random base "_Color"; the four colours
				// below are set for every type.
				renderer.material.SetColor( "_Color", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );
				break;

			case WeaponType.TYPE_CurvedBlade:
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.30f, 0.34f ) * 100d ) / 100f;
				m_damage = UnityEngine.Random.Range( 80, 101 );
				m_staggerDamage = UnityEngine.Random.Range( 30, 35 );
				m_maxComboSwings = 4;
				break;

			case WeaponType.TYPE_Gada:
				m_mandatoryRecoveryTime = (float)System.Math.Truncate( UnityEngine.Random.Range( 0.27f, 0.32f ) * 100d ) / 100f;
				m_damage = UnityEngine.Random.Range( 80, 91 );
				m_staggerDamage = UnityEngine.Random.Range( 20, 25 );
				m_maxComboSwings = 4;
				renderer.material.SetColor( "_Color", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );
				break;
		}

		renderer.material.SetColor( "_PrimaryColor", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );
		renderer.material.SetColor( "_SecondColor", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );
		renderer.material.SetColor( "_OutlineColor", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );
		renderer.material.SetColor( "_EmisColor", new Color( UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ), UnityEngine.Random.Range( 0.0f, 1.0f ) ) );

		// The type's stats and colours are all assigned before the base Awake runs.
		base.Awake();
	}

	public override string GetWeaponName()
	{
		// Only the first attachment affects the name; any later ones are ignored here.
		if( m_attachments != null && m_attachments.Count > 0 )
		{
			// Attachment Is A Prefix
			if( m_attachments[0].Fix.Equals( WeaponAttachment.AttachmentFix.FIX_Pre ) )
			{
				return ( m_attachments[0].GetPrefix() + base.GetWeaponName() );
			}
			// Attachment Is A Suffix
			else
			{
				return ( base.GetWeaponName() + m_attachments[0].GetSuffix() );
			}
		}
		else
		{ return base.GetWeaponName(); }
	}
	
	protected override void GiveAttachment()
	{
		WeaponAttachment.AttachmentType attachmentType = WeaponAttachment.AttachmentType.ATTACHMENT_None;

		// Enum.GetValues returns every declared value, marker entries included, which the loops
		// below filter out.
		Array attachmentTypes = (System.Enum.GetValues(typeof(WeaponAttachment.AttachmentType)) as WeaponAttachment.AttachmentType[]);
		// The inner loop rejects the None and Max markers; the outer one rejects the unlockable
		// range's markers, spirits not unlocked and types already given to a tier-two weapon. If
		// no type passes, this loops forever.
		do
		{
			do
			{
				attachmentType = (WeaponAttachment.AttachmentType)attachmentTypes.GetValue(	UnityEngine.Random.Range(0, attachmentTypes.Length) );
			}
			while( attachmentType == WeaponAttachment.AttachmentType.ATTACHMENT_None ||
				   attachmentType == WeaponAttachment.AttachmentType.ATTACHMENT_Max );
		}
		while( attachmentType == WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableStart ||
			   attachmentType == WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableEnd ||
			   !PersistentManager.GetSpiritUnlocked( attachmentType ) || PersistentManager.WeaponTierTwoUsedAttachments.Contains( attachmentType ) );

		// Create Attachment Based On ENUM, Then Set It To A Random Fix
		WeaponAttachment attachment = null;
		try
		{
			// The class name is "Of" plus the enum name with "ATTACHMENT_" removed, so
			// ATTACHMENT_X maps to a type named OfX in this assembly.
			Type attachmentTypeType = System.Type.GetType( "Of" + attachmentType.ToString().Substring( "ATTACHMENT_".Length ) );
			attachment = (WeaponAttachment)Activator.CreateInstance( attachmentTypeType );
			// The type is marked used only after creation succeeds, so a type that fails to create
			// is never recorded and can be drawn again.
			PersistentManager.AddTypeToTierTwoUsedAttachments( attachmentType );
		}
		catch
		{
			// A type name that does not resolve leaves attachment null, so the weapon gets no
			// attachment from this call.
			Debug.LogError( "Attempting To Create A Weapon Attachment That Does Not Exist: " + attachmentType );
		}
		
		if( attachment != null )
		{
			// Randomly Choose FIX
			if( UnityEngine.Random.Range( 0, 2 ) == 0 )
			{ attachment.Fix = WeaponAttachment.AttachmentFix.FIX_Pre; }
			else
			{ attachment.Fix = WeaponAttachment.AttachmentFix.FIX_Suf; }

			// Add Attachment To Weapon
			m_attachments.Add( attachment );
		}
	}

	public override Texture2D GetWeaponIcon()
	{
		// The icon loads once and is cached; a weapon type not listed below leaves it null, and
		// null is returned.
		if( m_weaponIcon == null )
		{
			switch( m_weaponType )
			{
				case WeaponType.TYPE_CurvedBlade:
					m_weaponIcon = Resources.Load( "WeaponIcons/Chulainn_Portrait_T2" ) as Texture2D;
					break;
				
				case WeaponType.TYPE_Mace:
					m_weaponIcon = Resources.Load( "WeaponIcons/Ghat_Portrait_T2" ) as Texture2D;
					break;

				case WeaponType.TYPE_Gada:
					m_weaponIcon = Resources.Load( "WeaponIcons/Hanuman_Portrait_T2" ) as Texture2D;
					break;

				case WeaponType.TYPE_Razor:
					m_weaponIcon = Resources.Load( "WeaponIcons/Memnon_Portrait_T2" ) as Texture2D;
					break;

				case WeaponType.TYPE_Finger:
					m_weaponIcon = Resources.Load( "WeaponIcons/Midas_Portrait_T2" ) as Texture2D;
					break;

				case WeaponType.TYPE_NotchedSword:
					m_weaponIcon = Resources.Load( "WeaponIcons/Theseus_Portrait_T2" ) as Texture2D;
					break;

				case WeaponType.TYPE_HeavyAxe:
					m_weaponIcon = Resources.Load( "WeaponIcons/Gilgamesh_Portrait_T2" ) as Texture2D;
					break;
			}
		}

		return m_weaponIcon;
	}

	public override Color GetWeaponColor()
	{
		// Every tier-two weapon returns the same colour, whatever its type.
		return ( new Color( 0.224f, 0.714f, 0.898f ) );
	}

	public override float GetOnHitBoost( Character a_character )
	{
		// The bonus applies when proficiency is forced or when the weapon is a Razor held by a
		// non-null character.
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_Razor && a_character != null ) )
		{
			// Hanuman shares the higher bonus with this weapon's matching character in every
			// getter here.
			if( a_character is Memnon || a_character is Hanuman )
			{
				return ( 0.05f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Razor ) ); // 5%
			}
			else // Base Character
			{
				return ( 0.03f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Razor ) ); // 3%
			}
		}

		return 0.0f;			
	}

	public override float GetCritChance( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_HeavyAxe && a_character != null ) )
		{
			if( a_character is Gilgamesh || a_character is Hanuman )
			{
				return ( 0.07f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_HeavyAxe ) ); // 7%
			}
			else // Base Character
			{
				return ( 0.04f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_HeavyAxe ) ); // 4%
			}
		}
		
		// Randomly Chosen Number
		return -0.01f;
	}

	public override float GetSpellCostReduction( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_Mace && a_character != null ) )
		{
			if( a_character is Ghat || a_character is Hanuman )
			{
				return ( 0.25f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Mace ) ); // -25%
			}
			else // Base Character
			{
				return ( HEAVY_WEAPON_SWING_TIME + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Mace ) );
			}
		}

		return 0.0f;
	}

	public override float GetChanceToAutoParry( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_CurvedBlade && a_character != null ) )
		{
			if( a_character is Chulainn || a_character is Hanuman )
			{
				return ( HEAVY_WEAPON_SWING_TIME + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_CurvedBlade ) );
			}
			else // Base Character
			{
				return ( 0.05f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_CurvedBlade ) ); // 5%
			}
		}
		
		// Randomly Chosen Number
		return -0.01f;
	}

	public override float GetChanceToDropLoot( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_Finger && a_character != null ) )
		{
			if( a_character is Midas || a_character is Hanuman )
			{
				return ( 0.40f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Finger ) ); // 40%
			}
			else // Base Character
			{
				return ( 0.25f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Finger ) ); // 25%
			}
		}

		return 0.0f;
	}

	public override int GetMagnetRangeBoost( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_Gada && a_character != null ) )
		{
			if( a_character is Hanuman )
			{
				// The spirit buff is rounded up, so a buff of 0.3 gives CeilToInt(10.3) = 11
				// range.
				return Mathf.CeilToInt( 10f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Gada ) ); // +10 Range
			}
			else // Base Character
			{
				return Mathf.CeilToInt( 5f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_Gada ) ); // +5 Range
			}
		}

		return 0;
	}

	protected override int GetDOTDamage( Character a_character )
	{
		if( ForceProficency( a_character ) || ( m_weaponType == WeaponType.TYPE_NotchedSword && a_character != null ) )
		{
			if( a_character is Theseus || a_character is Hanuman )
			{
				// The buff rounds up as well, so any positive buff below 1 turns +2 into +3.
				return Mathf.CeilToInt( 2f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_NotchedSword ) ); // +2 Damage
			}
			else // Base Character
			{
				return Mathf.CeilToInt( 1f + GetSpiritProficiencyBuff( a_character, WeaponType.TYPE_NotchedSword ) ); // +1 Damage
			}
		}

		return 0;
	}
}
