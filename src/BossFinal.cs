/*
 * Runs the final boss fight and its ending. Awake reads the current astral boss from StoryManager,
 * and SetupColors uses it in Start to pick the textures, colour pair and icon. Outside callers
 * drive the fight through ShowOff, SpawnShield and DespawnShield, each of which runs a coroutine
 * and then calls back. SpawnShield pushes fighters away, raises the shield and spawns three helper
 * items on ItemIdlePath. TakeDamage lets only some damage types through the shield. The first
 * lethal hit goes to Killed, which starts a resurrection. The second runs DoUnlocks and
 * FinalCutscene, which spawns a new boss whose god is the winning player's type.
 */
using UnityEngine;
using System.Collections;

public class BossFinal : Enemy
{
	/// <summary>
	/// Unscaled health set in the inspector. Start passes it through ScaleHealth to get
	/// m_maxHealth.
	/// </summary>
	public int m_eMaxHealth;
	/// <summary>
	/// Prefabs instantiated by DoSpawnShield. Each must carry the matching BossFinal item
	/// component, because the GetComponent result is used at once.
	/// </summary>
	public GameObject m_weaponPrefab;
	public GameObject m_spellPrefab;
	public GameObject m_aspectPrefab;
    /// <summary>
    /// Hidden in Start, shown by DoSpawnShield and hidden by DoDespawnShield. The first spawn
    /// unparents it, so after that it no longer moves with the boss.
    /// </summary>
    public GameObject m_shield;
    public Transform[] m_ItemIdleTransformPath;
	
	/// <summary>
	/// SetupColors copies one of these pairs into m_primaryColor and m_secondaryColor, chosen by
	/// m_currentGod. The primary colour also tints the shield.
	/// </summary>
	private Color m_memnonPrimary = new Color( 0.746f, 0.218f, 0.094f );
	private Color m_memnonSecondary = new Color( 0.863f, 0.34f, 0.215f );
	private Color m_hanumanPrimary = new Color( 0.0f, 0.0f, 0.0f );
	private Color m_hanumanSecondary = new Color( 1.0f, 1.0f, 1.0f );
	private Color m_ghatPrimary = new Color( 0.281f, 0.734f, 0.324f );
	private Color m_ghatSecondary = new Color( 0.281f, 0.734f, 0.324f );
	private Color m_midasPrimary = new Color( 0.7f, 0.54f, 0.0f );
	private Color m_midasSecondary = new Color( 0.5f, 0.34f, 0.0f );
	private Color m_theseusPrimary = new Color( 0.247f, 0.275f, 0.098f );
	private Color m_theseusSecondary = new Color( 0.596f, 0.102f, 0.533f );
	private Color m_gilgameshPrimary = new Color( 0.195f, 0.266f, 0.625f );
	private Color m_gilgameshSecondary = new Color( 0.281f, 0.734f, 0.324f );
    private Color m_chulainnPrimary = new Color(0.434f, 0.066f, 0.422f);
    private Color m_chulainnSecondary = new Color(0.504f, 0.215f, 0.863f);
	
	/// <summary>
	/// Stored by CinematicDoneMessage. DoShowOff polls until it is non-null.
	/// </summary>
	private System.Action m_showOffCallback;
	
	private BossFinalWeapon m_weaponInstance;
	private BossFinalSpell m_spellInstance;
	private BossFinalAspect m_aspectInstance;
	
	/// <summary>
	/// When false, TakeDamage ignores every hit, sounds included. It is false during the
	/// resurrection and after the final death.
	/// </summary>
	private bool m_canBeKilled;
	/// <summary>
	/// Set on the first lethal hit so that the second one takes the real death path.
	/// </summary>
	private bool m_hasRevived;
	/// <summary>
	/// Phase counter. It becomes 1 the first time health drops below half, 2 on revival, and is
	/// exposed through Threshold.
	/// </summary>
	private int m_threshold;
	
	private BossType m_currentGod;
    private Texture2D m_currentGodIcon;
	
	/// <summary>
	/// The astral boss is read here so it is ready for SetupColors in Start. A value assigned
	/// through CurrentGod before Start runs changes the look that SetupColors picks.
	/// </summary>
	protected override void Awake()
    {
		base.Awake();
		
		m_threshold = 0;
		m_hasRevived = false;
		m_canBeKilled = true;
		m_currentGod = StoryManager.GetAstralBoss();
	}
	
	/// <summary>
	/// SetupColors runs first so that m_spellPieces and the colours exist before any shield spawn
	/// uses them. Health starts full at the scaled maximum.
	/// </summary>
	protected override void Start()
    {
		base.Start();
		
		SetupColors();
		
		m_isBoss = true;
		m_maxHealth = ScaleHealth( m_eMaxHealth );
		m_currentHealth = m_maxHealth;
		
		this.EquipMeleeWeapon( Weapon.WeaponType.TYPE_Generic );
		
		m_resistsFlinching = true;
		m_resistsExternalMovementForces = true;
		m_resistsComboKnockback = true;
		
		// Cleared so that DoShowOff waits for a CinematicDoneMessage that arrives after this
		// point.
		m_showOffCallback = null;
		
		m_shield.SetActive( false );
	}
	
	/// <summary>
	/// The sequences are started by name. After the final death, StopAllCoroutines in Killed stops
	/// them, and their callbacks then never run.
	/// </summary>
	public void ShowOff( System.Action a_finishCallback )
    {
		StartCoroutine( "DoShowOff" , a_finishCallback );
	}
	
	public void SpawnShield( System.Action a_finishCallback )
    {
		StartCoroutine( "DoSpawnShield" , a_finishCallback );
	}
	
	public void DespawnShield( System.Action a_finishCallback )
    {
		StartCoroutine( "DoDespawnShield" , a_finishCallback );
	}
	
	/// <summary>
	/// Waits one frame at a time until a callback has been stored, runs it, waits one frame, then
	/// reports finish. The stored callback is not cleared, so a later ShowOff calls it again after
	/// no wait.
	/// </summary>
	private IEnumerator DoShowOff( System.Action a_finishCallback )
    {
		while( m_showOffCallback == null )
        {
            yield return null;
        }
		m_showOffCallback();
		yield return null;
		this.Callback( a_finishCallback );
	}
	
	/// <summary>
	/// IsShielded is set first, so direct hits are blocked for the whole sequence. The full run
	/// takes 5.5 s plus about 27 frames: 25 push frames, two single frames, then 0.5 s, 2.5 s and
	/// 2.5 s waits.
	/// </summary>
	private IEnumerator DoSpawnShield( System.Action a_finishCallback )
    {
		IsShielded = true;
		m_shield.transform.parent = null;
		
		// The boss's own capsule collider and movement controller are switched off while the
		// shield sequence runs.
		this.GetComponent<CapsuleCollider>().enabled = false;
		m_movement.Controller.enabled = false;
		
	 	// Targets are gathered once, before the loop. Enemy entries are null-checked each pass
	 	// because they can be destroyed meanwhile.
	 	GameObject[] _players = GameObject.FindGameObjectsWithTag( "Player" );
	 	GameObject[] _enemies = GameObject.FindGameObjectsWithTag( "CleanUp" );
		ParticleManager.SpawnZephyrusBreathParticle( MidItemPosition + (Vector3.left * 10.0f ) + ( Vector3.up * 3.0f ) );
        SoundManager.PlayOneShotAudioClip( SoundType.SOUND_ZephyrusSword );
		
		// Cleared while shielded. DoDespawnShield sets it back to true.
		m_magnetic = false;
		// ForwardForce is set to -110 again on every pass, one pass per frame for 25 frames, so
		// the push lasts about 25 frames.
		for( int i = 0; i < 25; ++i )
        {
			for( int j = (_players.Length - 1); j >= 0; --j )
            {
	 			Movement _movement = _players[ j ].GetComponent<Movement>();
	 			if( _movement != null )
                {
	 				_movement.ForwardForce = -110.0f;
					
					// The push particle is spawned only on the first pass. It sits at the target's
					// bounds centre shifted by one bounds width along x, and is parented so it
					// follows the target. It is killed 0.3 s later.
					if( i == 0 )
                    {
						GameObject _particle = ParticleManager.SpawnZephyrusPushParticle( _players[ j ].collider.bounds.center + new Vector3( _players[ j ].collider.bounds.size.x, 0.0f, 0.0f ) );
						_particle.transform.parent = _players[ j ].transform;
						StartCoroutine( "DelayedKillParticleTrail" , _particle );
					}
	 			}
			}
			
			for( int j = _enemies.Length - 1; j >= 0; --j )
            {
				// The boss is skipped in case it carries the CleanUp tag itself.
				if( _enemies[ j ] != null && _enemies [ j ] != this.gameObject )
                {
					Movement _movement = _enemies[ j ].GetComponent<Movement>();
					if( _movement != null )
                    {
						_movement.ForwardForce = -110.0f;
						
						if( i == 0 )
                        {
							GameObject _particle = ParticleManager.SpawnZephyrusPushParticle( _enemies[ j ].collider.bounds.center + new Vector3( _enemies[ j ].collider.bounds.size.x, 0.0f, 0.0f ) );
							_particle.transform.parent = _enemies[ j ].transform;
							StartCoroutine( "DelayedKillParticleTrail" , _particle );
						}
					}
				}
			}
			yield return null;
		}
		
		yield return null;
		
		// Uses the primary colour and pieces texture chosen in SetupColors.
		m_shield.renderer.material.SetColor( "_Color" , m_primaryColor );
		m_shield.renderer.material.SetTexture( "_Texture" , m_spellPieces );
		m_shield.SetActive( true );
        SoundManager.PlayOneShotAudioClip( SoundType.SOUND_BossShieldHit );
		
		yield return new WaitForSeconds( 0.5f );
		
		// The three items spawn at ItemIdlePath[0], so ItemIdlePath must be set with at least one
		// point before this runs. Each is counted in the current room's enemy count and gets a
		// Boss back-reference.
		ParticleManager.SpawnEnemyPoofParticle( ItemIdlePath[ 0 ] );
        SoundManager.PlayOneShotAudioClip( SoundType.SOUND_AlchemistPoofIn );
		m_weaponInstance = ( Instantiate( m_weaponPrefab , ItemIdlePath[ 0 ] , Quaternion.identity ) as GameObject ).GetComponent<BossFinalWeapon>();
		m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount( m_weaponInstance.gameObject );
		m_weaponInstance.Boss = this;
		
		yield return null;
		
		// Only the weapon is turned, one frame after it is instantiated.
		m_weaponInstance.transform.rotation = Quaternion.Euler( 0.0f , 180.0f , 0.0f );
		
		// The item idles along ItemIdlePath. The empty lambda means nothing happens when
		// IdleOnPath calls back.
		m_weaponInstance.IdleOnPath( ItemIdlePath , ()=>{} );
		yield return new WaitForSeconds( 2.5f );
		
		ParticleManager.SpawnEnemyPoofParticle( ItemIdlePath[ 0 ] );
        SoundManager.PlayOneShotAudioClip( SoundType.SOUND_AlchemistPoofIn );
		m_spellInstance = ( Instantiate( m_spellPrefab , ItemIdlePath[ 0 ] , Quaternion.identity ) as GameObject ).GetComponent<BossFinalSpell>();
		m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount( m_spellInstance.gameObject );
		m_spellInstance.Boss = this;
		
		m_spellInstance.IdleOnPath( ItemIdlePath , ()=>{} );
		yield return new WaitForSeconds( 2.5f );
		
		ParticleManager.SpawnEnemyPoofParticle( ItemIdlePath[ 0 ] );
        SoundManager.PlayOneShotAudioClip( SoundType.SOUND_AlchemistPoofIn );
		m_aspectInstance = ( Instantiate( m_aspectPrefab , ItemIdlePath[ 0 ] , Quaternion.identity ) as GameObject ).GetComponent<BossFinalAspect>();
		m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount( m_aspectInstance.gameObject );
		m_aspectInstance.Boss = this;
		
		m_aspectInstance.IdleOnPath( ItemIdlePath , ()=>{} );
		
		// The finish callback fires as soon as the aspect starts idling. It does not wait for the
		// items to finish.
		this.Callback( a_finishCallback );
	}
	
	private IEnumerator DelayedKillParticleTrail( GameObject a_particle )
    {
		yield return new WaitForSeconds( 0.3f );
		ParticleManager.KillParticleTrail( a_particle );
	}
	
	/// <summary>
	/// Leaves a 4.5 s unshielded window and then re-runs the full shield sequence with the same
	/// callback. The callback therefore fires only after the new shield and three fresh items are
	/// up, and the references to the earlier items are replaced.
	/// </summary>
	private IEnumerator DoDespawnShield( System.Action a_callbackFunction )
    {
		IsShielded = false;
		m_magnetic = true;
		m_shield.SetActive( false );
		yield return new WaitForSeconds( 4.5f );
		SpawnShield( a_callbackFunction );
	}
	
	public override void TakeDamage( object a_damageSource , DamageType a_type , int a_damageAmount , int a_staggerAmount , Vector3 a_momentum , float a_hitTime , bool a_causeFlinch = true , bool a_causeAirFlinch = true )
    {
		// Used during the resurrection and after the final death, so those hits do not even play
		// sounds.
		if( !m_canBeKilled )
        {
			return;
		}
		
		// When unshielded every type gets through, and when shielded only fire and poison DOT,
		// aspect and breath damage do. m_pendingDeath is cleared before each damage that is
		// applied.
		if( !IsShielded || a_type == DamageType.DAMAGE_FireDOT || a_type == DamageType.DAMAGE_PoisonDOT || a_type == DamageType.DAMAGE_GenericAspect || a_type == DamageType.DAMAGE_GenericBreath )
        {
			m_pendingDeath = false;
			base.TakeDamage( a_damageSource , a_type , a_damageAmount , a_staggerAmount , a_momentum , a_hitTime , a_causeFlinch , a_causeAirFlinch );
		}
		
		// The check runs even when the hit was blocked. It only moves 0 to 1. For example, with
		// MaxHealth 1000 the first hit leaving 499 sets the threshold to 1.
		if( m_threshold == 0 && CurrentHealth < ( MaxHealth * 0.5f ) )
        {
			++m_threshold;
		}
		
        // While the shield is up, only fire and poison DOT, aspect and breath damage reach
        // base.TakeDamage above. Direct hits only play the shield sound; the others fall through
        // to the hurt-sound branches below.
        if( IsShielded && ( a_type != DamageType.DAMAGE_FireDOT && a_type != DamageType.DAMAGE_PoisonDOT && a_type != DamageType.DAMAGE_GenericAspect && a_type != DamageType.DAMAGE_GenericBreath ) )
        {
            SoundManager.PlayOneShotAudioClip( SoundType.SOUND_BossShieldHit );
            return;
        }
        else if ( m_currentHealth > 0 )  
        {
            // Effect damage plays the hurt and smack sounds at most once per second. WaitForSFX
            // clears the flag after 1 s. While the flag is set, these types drop into the else
            // branch, which plays sounds only for spell and the listed melee-like types.
            if( !m_damagedByEffect && ( a_type == DamageType.DAMAGE_GenericAspect || a_type == DamageType.DAMAGE_GenericBreath || a_type.IsPersistant() ) )
            {
                m_damagedByEffect = true;
                Invoke( "WaitForSFX" , 1.0f );
                this.PlayHurtSFX();
                SoundManager.PlayOneShotAudioClip( SoundType.Sound_Smack );
            }
            else
            {
                if( a_type == DamageType.DAMAGE_Spell )
                {
                    // The spell hurt sound plays on about 40% of hits, since it needs a roll above
                    // 0.6. The melee-like types below play it on about 70%, above 0.3.
                    if( Random.Range( 0.0f , 1.0f ) > 0.6 )
                    {
                        this.PlayHurtSFX();
                    }
                }
                else if( a_type == DamageType.DAMAGE_Melee || a_type == DamageType.DAMAGE_GenericLaunch || a_type == DamageType.DAMAGE_FrozenLaunch || a_type == DamageType.DAMAGE_Pot || a_type == DamageType.DAMAGE_BalorShockwave )
                {
                    if( Random.Range( 0.0f , 1.0f ) > 0.3 )
                    {
                        this.PlayHurtSFX();
                    }
                }
            }
        }
        else if( m_currentHealth <= 0 )
        {
            if( a_type == DamageType.DAMAGE_GenericAspect || a_type == DamageType.DAMAGE_GenericBreath || a_type.IsPersistant() )
            {
                SoundManager.PlayOneShotAudioClip( SoundType.Sound_Smack );
            }
        }
	}
    /// <summary>
    /// Called through Invoke one second after the effect flag is set. CancelInvoke in Killed drops
    /// a pending call.
    /// </summary>
    private void WaitForSFX()
    {
        m_damagedByEffect = false;
    }

    private void PlayHurtSFX()
    {
            SoundManager.PlayOneShotAudioClip( SoundType.SOUND_BossFinalBossHurt );
    }
	
	/// <summary>
	/// Every path returns false. The first lethal call starts the revival, and the second with
	/// m_canBeKilled true runs the final death. Any call while m_canBeKilled is false after the
	/// revival does nothing.
	/// </summary>
	public override bool Killed( Vector3 a_momentum )
    {
		if(!m_hasRevived){
			m_canBeKilled = false;
			m_hasRevived = true;
			// Health is held at 1 and the AI is told to wait until StartResurrection finishes.
			CurrentHealth = 1;
			m_threshold = 2;
			GetComponent<AI_BossFinal>().ForceWait = true;
			
			StartCoroutine("StartResurrection");
			
			return false;
		}else if(m_canBeKilled){
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossFinalBossDeath);
			m_canBeKilled = false;
			
			DoUnlocks();
			
			m_gameManager.TakeSnapshot();
			
			GetComponent<AI_BossFinal>().DisableAI = true;
						
			// Stops the shield, show-off and resurrection coroutines and the pending WaitForSFX
			// call. FinalCutscene is started after this so that it is not stopped too.
			StopAllCoroutines();
			CancelInvoke();
			
			PersistentManager.SaveGameDifficultyLevel( 1 );
			
			StartCoroutine("FinalCutscene");
			
			return false;
		}
		return false;
	}
	
	private IEnumerator StartResurrection()
    {
		m_gameManager.GUI.ActiveMessageHUD = true;
		m_gameManager.GUI.ActiveBossBar = false;
		
		m_gameManager.GUI.SendMovieMessageText( Localize.String( "Impressive..." ) , m_currentGodIcon );
		yield return new WaitForSeconds(1.5f);
		m_gameManager.GUI.SendMovieMessageText( Localize.String( "But not enough!" ) , m_currentGodIcon );
		yield return new WaitForSeconds(1.5f);
		
		ParticleManager.SpawnKaliAvoidDeathParticle(this.collider.bounds.center);
        SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KaliBody);
		
		m_gameManager.GUI.ActiveMessageHUD = false;
		m_gameManager.GUI.ActiveBossBar = true;
		
		// Health refills to half of max in steps of 1% of max, one step per frame, with the result
		// rounded up. For example, with MaxHealth 1000 the step is 10, so health goes 1, 11, 21 and
		// so on, and reaches 500 after about 50 frames.
		while(CurrentHealth < MaxHealth * 0.5f){
			CurrentHealth = Mathf.CeilToInt(Mathf.MoveTowards(CurrentHealth, MaxHealth * 0.5f, MaxHealth * 0.01f));
			yield return 0;
		}
		
		// Only after the refill do the pending death clear, the boss become killable again and the
		// AI resume.
		m_pendingDeath = false;
		
		m_canBeKilled = true;
		GetComponent<AI_BossFinal>().ForceWait = false;
	}
	
	/// <summary>
	/// Keeps the base behaviour and also stores the callback that DoShowOff waits for.
	/// </summary>
	public override void CinematicDoneMessage( System.Action a_callbackFunction )
	{
		base.CinematicDoneMessage( a_callbackFunction );
		m_showOffCallback = a_callbackFunction;
	}
	
	/// <summary>
	/// Invokes the callback only if one was given.
	/// </summary>
	private void Callback( System.Action a_finishCallback )
	{
		if( a_finishCallback != null )
        {
			a_finishCallback();
		}
	}
	
	/// <summary>
	/// Uses only the first active player with a Player component, because the break after the
	/// switch ends the loop whatever the type. An unlisted type changes nothing.
	/// </summary>
	private void DoUnlocks()
	{
		// Read before the switch, because each case replaces the astral boss with the player's
		// type. The inner boss is the god just beaten.
		UnlockType _innerBoss = StoryManager.GetAstralBoss().ConvertToUnlockType();
		if( m_gameManager.ActivePlayers != null )
		{
			for( int i = 0; i < m_gameManager.NumPlayers; ++i )
			{
				if( m_gameManager.ActivePlayers[ i ] != null && m_gameManager.ActivePlayers[ i ].GetComponent<Player>() != null )
				{
					switch( m_gameManager.ActivePlayers[ i ].GetComponent<Player>().TypeOfPlayer )
					{
						// Each case records the winning type and makes it the next astral boss. It
						// locks that player, unlocks the beaten god as a player and sets the
						// matching achievement.
						case PlayerType.PLAYER_Memnon:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Memnon );
							StoryManager.SetAstralBoss( BossType.BOSS_Memnon );
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Memnon );						
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_MEM );
							break;
						case PlayerType.PLAYER_Theseus:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Theseus );
							StoryManager.SetAstralBoss( BossType.BOSS_Theseus );
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Theseus );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_THES );
							break;
						case PlayerType.PLAYER_Gilgamesh:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Gilgamesh );
							StoryManager.SetAstralBoss( BossType.BOSS_Gilgamesh );
							// Gilgamesh also unlocks a weapon, and Ghat below also unlocks two
							// spells.
							UnlockManager.UnlockWeapon( UnlockType.UNLOCK_AxeOfMightyHeroes );
							
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Gilgamesh );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_GIL );
							break;
						case PlayerType.PLAYER_Chulainn:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Chulainn );
							StoryManager.SetAstralBoss( BossType.BOSS_Chulainn );
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Chulainn );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_CHU );
							break;
						case PlayerType.PLAYER_Ghat:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Ghat );
							StoryManager.SetAstralBoss( BossType.BOSS_Ghat );
							UnlockManager.UnlockSpell( UnlockType.UNLOCK_Totgun );
							UnlockManager.UnlockSpell( UnlockType.UNLOCK_Turst );
							
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Ghat );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_GHAT );
							break;
						case PlayerType.PLAYER_Midas:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Midas );
							StoryManager.SetAstralBoss( BossType.BOSS_Midas );
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Midas );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_MIDAS );
							break;
						case PlayerType.PLAYER_Hanuman:
							PersistentManager.SetDefeatedGameWith( PlayerType.PLAYER_Hanuman );
							StoryManager.SetAstralBoss( BossType.BOSS_Hanuman );
							UnlockManager.LockPlayer( UnlockType.UNLOCK_Hanuman );
							UnlockManager.UnlockPlayer( _innerBoss );
							
							Achievements.SetAchievementUnlocked( AchievementType.ACHIEVEMENT_ACH_BEAT_GAME_HAN );
							break;
						default: break;
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Chosen by SetupColors. Used as the shield texture and exposed through PiecesTexture.
	/// </summary>
	private Texture m_spellPieces;
	public Texture m_memnonPieces;
	public Texture m_gilgameshPieces;
	public Texture m_theseusPieces;
	public Texture m_midasPieces;
	public Texture m_chulainnPieces;
	public Texture m_ghatPieces;
	public Texture m_hanumanPieces;
	
	/// <summary>
	/// Assigned by SetupColors as _MainTex on both the Renderer and Renderer2 children.
	/// </summary>
	public Texture m_memnonGod;
	public Texture m_gilgameshGod;
	public Texture m_theseusGod;
	public Texture m_midasGod;
	public Texture m_chulainnGod;
	public Texture m_ghatGod;
	public Texture m_hanumanGod;
	
	/// <summary>
	/// Fade textures. White is used for the cutscene flashes, and black is restored at the very
	/// end.
	/// </summary>
	public Texture2D m_blackPixel;
	public Texture2D m_whitePixel;
	
	/// <summary>
	/// Shared by StartStoryBeacon, which creates it, and BeaconFlyAway, which moves it.
	/// BeaconFlyAway must therefore run after StartStoryBeacon.
	/// </summary>
	private GameObject m_pillarParticle;
	
	private bool m_damagedByEffect;
	
	/// <summary>
	/// Needs children named Renderer and Renderer2. With no default case, an unlisted god leaves
	/// m_spellPieces and the icon null and the colours unchanged.
	/// </summary>
	private void SetupColors()
	{
		switch( m_currentGod )
		{
			case BossType.BOSS_Memnon:
				m_spellPieces = m_memnonPieces;
				m_primaryColor = m_memnonPrimary;
				m_secondaryColor = m_memnonSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_memnonGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_memnonGod );
				m_currentGodIcon = Memnon.GetCharacterIcon();
				break;
			case BossType.BOSS_Gilgamesh:
				m_spellPieces = m_gilgameshPieces;
				m_primaryColor = m_gilgameshPrimary;
				m_secondaryColor = m_gilgameshSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_gilgameshGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_gilgameshGod );
				m_currentGodIcon = Gilgamesh.GetCharacterIcon();
				break;
			case BossType.BOSS_Theseus:
				m_spellPieces = m_theseusPieces;
				m_primaryColor = m_theseusPrimary;
				m_secondaryColor = m_theseusSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_theseusGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_theseusGod );
				m_currentGodIcon = Theseus.GetCharacterIcon();
				break;
			case BossType.BOSS_Midas:
				m_spellPieces = m_midasPieces;
				m_primaryColor = m_midasPrimary;
				m_secondaryColor = m_midasSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_midasGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_midasGod );
				m_currentGodIcon = Midas.GetCharacterIcon();
				break;
			case BossType.BOSS_Chulainn:
				m_spellPieces = m_chulainnPieces;
				m_primaryColor = m_chulainnPrimary;
				m_secondaryColor = m_chulainnSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_chulainnGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_chulainnGod );
				m_currentGodIcon = Chulainn.GetCharacterIcon();
				break;
			case BossType.BOSS_Ghat:
				m_spellPieces = m_ghatPieces;
				m_primaryColor = m_ghatPrimary;
				m_secondaryColor = m_ghatSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_ghatGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_ghatGod );
				m_currentGodIcon = Ghat.GetCharacterIcon();
				break;
			case BossType.BOSS_Hanuman:
				m_spellPieces = m_hanumanPieces;
				m_primaryColor = m_hanumanPrimary;
				m_secondaryColor = m_hanumanSecondary;
				transform.FindChild( "Renderer" ).renderer.material.SetTexture( "_MainTex" , m_hanumanGod );
				transform.FindChild( "Renderer2" ).renderer.material.SetTexture( "_MainTex" , m_hanumanGod );
				m_currentGodIcon = Hanuman.GetCharacterIcon();
				break;
		}		
	}
	
	/// <summary>
	/// The weapon reference can only be read, while the spell and aspect references can also be set
	/// from outside.
	/// </summary>
	public BossFinalWeapon SpawnedWeapon { get { return m_weaponInstance; } }
	public BossFinalSpell SpawnedSpell { get { return m_spellInstance; } set{ m_spellInstance = value; } }
	
	public BossFinalAspect SpawnedAspect { get { return m_aspectInstance; } set{ m_aspectInstance = value; } }
	
	public Texture PiecesTexture { get { return m_spellPieces; } }
	
	public BossType CurrentGod { get { return m_currentGod; } set { m_currentGod = value; } }
	
	/// <summary>
	/// Set from outside. FinalCutscene uses LeftLevelBorder and BottomLevelBorder to place the new
	/// god.
	/// </summary>
	public float LeftLevelBorder { get; set; }
	
	public float BottomLevelBorder { get; set; }
	
	public float TopLevelBorder { get; set; }
	
	public float RightLevelBorder { get; set; }
	
	public int Threshold { get { return m_threshold; } set { m_threshold = value; } }
	
	/// <summary>
	/// Need WhirlWindPath to hold at least four points. Points 2 and 3 give the x limits, and point
	/// 2 gives the height.
	/// </summary>
	public float LeftMayhemBorder { get { return WhirlWindPath[ 2 ].x; } }
	public float RightMayhemBorder { get { return WhirlWindPath[ 3 ].x; } }
	
	public float MayhemHeight { get { return WhirlWindPath[ 2 ].y; } }
	
	public Vector3 TopItemPosition { get; set; }
	public Vector3 MidItemPosition { get; set; }
	public Vector3 BottomItemPosition { get; set; }
	
	/// <summary>
	/// Set from outside. Index 0 is where DoSpawnShield spawns the items.
	/// </summary>
	public Vector3[] ItemIdlePath { get; set; }
	
	public Vector3[] WhirlWindPath { get; set; }
	
	public Vector3[] LaunchPath { get; set; }
	
	/// <summary>
	/// Plays the ending. The beaten god returns as a character above the boss while the boss is
	/// hidden, and the player is replaced by a new final boss carrying the player's type. Three
	/// dialogue lines follow, each waiting for an accept press. Then the character flies off with
	/// the beacon and the level changes to victory.
	/// </summary>
	private IEnumerator FinalCutscene(){
		m_gameManager.GUI.ActiveMessageHUD = true;
		m_gameManager.GUI.ActiveBossBar = false;
		
		m_gameManager.State = GameManager.GameState.STATE_Transitioning;
		
		Fade _fade = Camera.main.GetComponent<Fade>();
		_fade.SetFadeTexture(m_whitePixel);
		
		// Only the first active player with a Player component sets the new god's type.
		PlayerType _playerType = PlayerType.PLAYER_Invalid;
		Player _player = null;
		if(m_gameManager.ActivePlayers != null)
		{
			for(int i = 0; i < m_gameManager.NumPlayers; i++){
				if(m_gameManager.ActivePlayers[i] != null && m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
				{
					_player = m_gameManager.ActivePlayers[i].GetComponent<Player>();
					_playerType = _player.TypeOfPlayer;
					break;
				}
			}
		}
		
		yield return null;
		
		// All players face right and idle so they stand still during the scene.
		for(int i = 0; i < m_gameManager.NumPlayers; i++){
			if(m_gameManager.ActivePlayers[i] != null && m_gameManager.ActivePlayers[i].GetComponent<Player>() != null)
			{
				Player _curPlayer = m_gameManager.ActivePlayers[i].GetComponent<Player>();
				_curPlayer.Forward = Character.ForwardDirection.FORWARD_Right;
				_curPlayer.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
			}
		}
		
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_RaijinZap );
		// Each flash is a white fade-out over 0.05 s, a swap, then a 0.75 s fade-in.
		_fade.FadeOut(0.05f);
		yield return new WaitForSeconds(0.05f);
		Enemy _newPlayer = null;
		switch(m_currentGod){
			case BossType.BOSS_Memnon:
				// The beaten god spawns 5 units above the boss's bounds centre with z set to zero.
				_newPlayer = EnemyType.ENEMY_BossPlayerMemnon.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Theseus:
				_newPlayer = EnemyType.ENEMY_BossPlayerTheseus.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Gilgamesh:
				_newPlayer = EnemyType.ENEMY_BossPlayerGilgamesh.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Ghat:
				_newPlayer = EnemyType.ENEMY_BossPlayerGhat.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Midas:
				_newPlayer = EnemyType.ENEMY_BossPlayerMidas.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Chulainn:
				_newPlayer = EnemyType.ENEMY_BossPlayerChulainn.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			case BossType.BOSS_Hanuman:
				_newPlayer = EnemyType.ENEMY_BossPlayerHanuman.Spawn((transform.collider.bounds.center + new Vector3(0f, 5f)).ZeroZ());
				break;
			default: break;
		}
		m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount( _newPlayer.gameObject );
		_fade.FadeIn(0.75f);
		// The boss's renderers and colliders are turned off but the object stays alive, because
		// this coroutine still runs on it.
		foreach(Renderer _rend in GetComponentsInChildren<Renderer>()){
			_rend.enabled = false;
		}
		foreach(Collider _collider in GetComponentsInChildren<Collider>()){
			_collider.enabled = false;
		}
		
		// Started without yielding, so the beacon descends during the 1.2 s wait.
		StartCoroutine("StartStoryBeacon", _newPlayer);
		
		yield return new WaitForSeconds(1.2f);
		
		switch(m_currentGod){
			case BossType.BOSS_Memnon:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "You'd better not screw this up." ) , Memnon.GetCharacterIcon() );
				break;
			case BossType.BOSS_Theseus:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "You've proven yourself worthy." ) , Theseus.GetCharacterIcon() );
				break;
			case BossType.BOSS_Gilgamesh:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "...I don't know why I was so obsessed with ants." ) , Gilgamesh.GetCharacterIcon() );
				break;
			case BossType.BOSS_Ghat:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Please, wield your new power diligently." ) , Ghat.GetCharacterIcon() );
				break;
			case BossType.BOSS_Midas:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Already I feel my power slipping out of control." ) , Midas.GetCharacterIcon() );
				break;
			case BossType.BOSS_Chulainn:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "So many opportunities for torture wasted..." ) , Chulainn.GetCharacterIcon() );
				break;
			case BossType.BOSS_Hanuman:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "A form with hands! At last, I can itch my nose." ) , Hanuman.GetCharacterIcon() );
				break;
			default: break;
		}
		
		// Yielding on the started coroutine waits until WaitForText completes.
		yield return StartCoroutine("WaitForText");
		
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_RaijinZap );
		_fade.FadeOut(0.05f);
		yield return new WaitForSeconds(0.05f);
		foreach(Renderer _rend in _player.gameObject.GetComponentsInChildren<Renderer>()){
			_rend.enabled = false;
		}
		_player.gameObject.SetActive(false);
		
		// The x is clamped between 20 past the left border and 20 short of the beaten god. For
		// example, with player x 50, left border 0 and god x 100, clamp(48, 20, 80) gives 48. With
		// player x 10 it gives 20.
		BossFinal _newGod = EnemyType.ENEMY_FinalBoss.Spawn(new Vector3(Mathf.Clamp(_player.transform.position.x - 2f, LeftLevelBorder + 20f, _newPlayer.transform.position.x - 20f), BottomLevelBorder, 0)) as BossFinal;
		
		// The new god's AI is disabled at once so it stays still for the scene.
		_newGod.GetComponent<AI_BossFinal>().DisableAI = true;
		
		_newGod.Forward = Character.ForwardDirection.FORWARD_Right;
		m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount( _newGod.gameObject );
		
		// Maps the winning player's type to its boss type for the new god.
		switch(_playerType){
			case PlayerType.PLAYER_Memnon:
				_newGod.CurrentGod = BossType.BOSS_Memnon;
				break;
			case PlayerType.PLAYER_Theseus:
				_newGod.CurrentGod = BossType.BOSS_Theseus;
				break;
			case PlayerType.PLAYER_Gilgamesh:
				_newGod.CurrentGod = BossType.BOSS_Gilgamesh;
				break;
			case PlayerType.PLAYER_Ghat:
				_newGod.CurrentGod = BossType.BOSS_Ghat;
				break;
			case PlayerType.PLAYER_Midas:
				_newGod.CurrentGod = BossType.BOSS_Midas;
				break;
			case PlayerType.PLAYER_Chulainn:
				_newGod.CurrentGod = BossType.BOSS_Chulainn;
				break;
			case PlayerType.PLAYER_Hanuman:
				_newGod.CurrentGod = BossType.BOSS_Hanuman;
				break;
			default: break;
		}
		
		_fade.FadeIn(0.75f);
		yield return new WaitForSeconds(1.2f);
		
		switch(_playerType){
			case PlayerType.PLAYER_Memnon:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "A new age of justice begins." ) , Memnon.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Theseus:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Finally, my legacy is secure." ) , Theseus.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Gilgamesh:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Hail to the king." ) , Gilgamesh.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Ghat:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Ah, omnipotence. This is the true prize." ) , Ghat.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Midas:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "The golden age of Midas begins." ) , Midas.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Chulainn:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Don't worry, I'll care for your precious world." ) , Chulainn.GetCharacterIcon() );
				break;
			case PlayerType.PLAYER_Hanuman:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Victory! ...crap, now my nose itches." ) , Hanuman.GetCharacterIcon() );
				break;
			default: break;
		}
		
		yield return StartCoroutine("WaitForText");
		
		switch(m_currentGod){
			case BossType.BOSS_Memnon:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Long live the king." ) , Memnon.GetCharacterIcon() );
				break;
			case BossType.BOSS_Theseus:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "I shall return to test you soon." ) , Theseus.GetCharacterIcon() );
				break;
			case BossType.BOSS_Gilgamesh:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Finally, I can go exercise my sword hand." ) , Gilgamesh.GetCharacterIcon() );
				break;
			case BossType.BOSS_Ghat:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Or I'll wrest it back from your incompetent hands." ) , Ghat.GetCharacterIcon() );
				break;
			case BossType.BOSS_Midas:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "I promise, I'll take back what you've stolen." ) , Midas.GetCharacterIcon() );
				break;
			case BossType.BOSS_Chulainn:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Don't get comfortable... I will have my revenge." ) , Chulainn.GetCharacterIcon() );
				break;
			case BossType.BOSS_Hanuman:
				m_gameManager.GUI.SendMovieMessageText( Localize.String( "Crap, where's my nose??" ) , Hanuman.GetCharacterIcon() );
				break;
			default: break;
		}
		
		yield return StartCoroutine("WaitForText");
		
		// The level change waits until the fly-away has finished.
		yield return StartCoroutine("BeaconFlyAway", _newPlayer);
		
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_Win );
		
		m_gameManager.ChangeLevel( GameManager.LevelChangeType.CHANGE_Victory );
		// Switched back to black so later fades do not use the white flash texture.
		_fade.SetFadeTexture(m_blackPixel);
	}
	
	/// <summary>
	/// Waits until the cutscene message has finished, then one frame, then until any accept press,
	/// then one more frame.
	/// </summary>
	private IEnumerator WaitForText(){
		while(!MessageHUD.CutSceneMessageFinished){
			yield return 0;
		}
		yield return 0;
		while( !InputManager.PressingAccept( InputType.INPUT_Any ) ){
			yield return 0;
		}
		yield return 0;
	}
	
	/// <summary>
	/// The beacon starts 150 units above the character's hips and tracks the hips' x. It falls at
	/// 30 units per second toward 1 unit below the character's root, stopping once it is at or
	/// below the root's y. About 150 units takes roughly 5 s.
	/// </summary>
	private IEnumerator StartStoryBeacon(Enemy a_character){
		Transform _bossTrans = a_character.transform.FindChild("joints").FindChild("Hips").transform;
		m_pillarParticle = ParticleManager.SpawnStoryBeacon(new Vector3(_bossTrans.position.x, _bossTrans.position.y + 150f));
		
		while(m_pillarParticle.transform.position.y > a_character.transform.position.y){
			m_pillarParticle.transform.position = new Vector3(_bossTrans.position.x, Mathf.MoveTowards(m_pillarParticle.transform.position.y, a_character.transform.position.y - 1f, Time.deltaTime * 30f));
			yield return 0;
		}
	}
	
	/// <summary>
	/// Snaps the beacon under the character and removes gravity and control. The character rises at
	/// 2 units per second until PARRY_RECOVER_TIME, then holds until 1.2 s. From 1.2 s to 6 s,
	/// beacon and character rise together at 20 units per second, about 96 units. If
	/// PARRY_RECOVER_TIME is 1.2 or more, the hold is skipped.
	/// </summary>
	private IEnumerator BeaconFlyAway(Enemy a_character){
		Transform _bossTrans = a_character.transform.FindChild("joints").FindChild("Hips").transform;
		m_pillarParticle.transform.position = new Vector3(_bossTrans.position.x, a_character.transform.position.y - 1f);
		a_character.GetComponent<Movement>().m_gravity = 0f;
		a_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Disabled);
		a_character.animation.CrossFade("rangedIdle", PARRY_TIME);
		
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashBreath);
		
		float _timer = 0f;
		while(_timer < PARRY_RECOVER_TIME){
			a_character.transform.position = new Vector3(a_character.transform.position.x, a_character.transform.position.y + Time.deltaTime * 2f);
			_timer += Time.deltaTime;
			yield return 0;
		}
		
		while(_timer < 1.2f){
			_timer += Time.deltaTime;
			yield return 0;
		}
		
		while(_timer < 6f){
			m_pillarParticle.transform.position = new Vector3(m_pillarParticle.transform.position.x, m_pillarParticle.transform.position.y + Time.deltaTime * 20f);
			a_character.transform.position = new Vector3(a_character.transform.position.x, a_character.transform.position.y + Time.deltaTime * 20f);
			_timer += Time.deltaTime;
			yield return 0;
		}
	}
}
