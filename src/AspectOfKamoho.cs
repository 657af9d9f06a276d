/*
 * Defines one aspect whose hooks are overrides of the base Aspect type. On equip it spawns a
 * compass effect above the character and plays a sound. Its weapon hits can instantly kill
 * weakened non-boss enemies and drop influence, and its spells get a trail that depends on the
 * caster's facing. It also reports special room locations and a spell magnet angle. The icon and
 * the two spell textures are static fields, loaded by whichever call first finds them null and
 * then shared by every instance.
 */
using UnityEngine;


public class AspectOfKamoho : Aspect
{
    private const int INFLUENCE_RETURNED = 5;
    /// <summary>
    /// Shared by every instance; filled by the constructor or by GetAspectIcon, whichever runs
    /// first.
    /// </summary>
    private static Texture2D s_aspectIcon = null;

    private float m_weaponChanceToInstantKill;
    private float m_weaponMaxHealthToInstantKill;
    private float m_spellMagnetAngle;

    public static Texture2D m_spellTextureLeft;
    public static Texture2D m_spellTextureRight;

	public AspectOfKamoho()
	{
        m_type = AspectType.ASPECT_Kamoho;

		if( s_aspectIcon != null )
			m_icon = s_aspectIcon;
		else
		{
			m_icon = Resources.Load( "AspectIcons/aspect_kamoho" ) as Texture2D;
			s_aspectIcon = m_icon;
		}
        
        // These tuning values are set per instance: a 20% base kill chance, kills only at or below
        // 35% health, and a 60 degree magnet angle.
        m_weaponChanceToInstantKill = 0.2f;
        m_weaponMaxHealthToInstantKill = 0.35f;
        m_spellMagnetAngle = 60.0f;


        // The textures are public statics loaded only while still null, so later instances reuse
        // the first load.
        if (m_spellTextureLeft == null)
        {
            m_spellTextureLeft = Resources.Load("Particle/Textures/Kamoho/Kamoho_Spell") as Texture2D;
        }

        if (m_spellTextureRight == null)
        {
            m_spellTextureRight = Resources.Load("Particle/Textures/Kamoho/Kamoho_SpellFlipped") as Texture2D;
        }
	}
    public override void OnPlayerEquip(Character a_character)
    {
        if (a_character != null)
        {
            ParticleManager.SpawnKamohoCompass(new Vector3(a_character.transform.position.x, a_character.CharacterMovement.Controller.bounds.max.y, 0));
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KamohoBody);
        }
    }
    public override bool ShowLocationOfSpecialRooms()
    {
        return true;
    }
    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        // Every condition must hold: enemy, not a boss, the roll passes, the health fraction is at
        // most 0.35, and the target is not already marked. For example, 30 of 100 health gives 0.3
        // and qualifies if the roll is at most 0.2 plus the owner's bonus, but 40 of 100 gives 0.4
        // and never qualifies. The float cast keeps the division from truncating to zero.
        if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) &&
            a_hitCharacter.IsBoss == false &&
            (Random.Range(0.0f, 1.0f) <= (m_weaponChanceToInstantKill + GetHitChanceIncrease(a_owner)) &&
            (a_hitCharacter.CurrentHealth / (float)(a_hitCharacter.GetTotalMaxHealth()) <= m_weaponMaxHealthToInstantKill) && a_hitCharacter.IsBeingEatenByShark == false))
        {
            // Setting this flag first makes the last condition above fail on later hits during the
            // 0.8 second delay before destruction. This blocks a second kill, a second influence
            // drop and a second sound.
            a_hitCharacter.IsBeingEatenByShark = true;
            if (a_hitCharacter.CharacterMovement != null)
            {
                a_hitCharacter.CharacterMovement.Rooted = true;
            }
            a_hitCharacter.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Death);
            ParticleManager.SpawnKamohoKill(a_hitCharacter.AilmentParticleSpawnPoint.position);
            LootManager.GetInfluence(a_hitCharacter.transform.position, INFLUENCE_RETURNED);
            // Destruction is delayed 0.8 seconds rather than immediate, leaving time for the death
            // state and kill particle to play.
            Object.Destroy(a_hitCharacter.gameObject, 0.8f);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KamohoSword);
        }       
    }
    public override void SpellCast(SpellMovement a_spellProjectle)
    {
        if (a_spellProjectle != null && a_spellProjectle.Caster != null)
        {
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_TimatSplash);
            // Only a left-facing caster gets the left trail; any other facing takes the right one.
            if (a_spellProjectle.Caster.Forward == Character.ForwardDirection.FORWARD_Left)
            {
                ParticleManager.SpawnLeftKamohoTrail(a_spellProjectle.gameObject, a_spellProjectle);
            }
            else
            {
                ParticleManager.SpawnRightKamohoTrail(a_spellProjectle.gameObject, a_spellProjectle);
            }
        }
    }
    public override float MagnetAngle()
    {
        return m_spellMagnetAngle;
    }
    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Kamoho");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Attacks can instantly slay weakened foes granting you influence in the process");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells seek nearby enemies");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Grants locations of special rooms");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"We boarded our craft, my kinsmen and I, with our pilot well skilled, Kamoho-alii\"");
    }
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_kamoho") as Texture2D;
        return s_aspectIcon;
    }

}
