/*
 * Implements a chain-lightning breath. The constructor loads the chain prefab once into a static.
 * On use it scans the current module's enemy list for the nearest character hostile to the user.
 * If it finds one, it spawns a lightning particle from the hand and instantiates the chain at that
 * enemy, configured with a 100-unit search radius and 550 damage.
 */
using UnityEngine;
public class BreathOfRaijin : Breath {

  private const int CHAIN_DAMAGE = 550;
  private const float SEARCH_RADIUS = 100.0f;

  private static GameObject s_chainObject = null;
  private static Texture2D s_icon = null;

  public BreathOfRaijin()
  {
    m_type = BreathType.BREATH_Raijin;
    // Only the first construction loads the prefab; every later instance reuses the same static
    // reference.
    if (s_chainObject == null)
    {
      s_chainObject = Resources.Load("AspectObjects/RaijinChain") as GameObject;
    }
  }

  public override string GetDescription()
  {
    return Localize.String("Lightning strikes your foes.");
  }

  public override void UseItem(Character a_character)
  {
    if (a_character != null)
    {
      // This sound plays on every use, even when no enemy is found and nothing else happens.
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_RaiginBody);
      Module _cmod = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule;
      if (_cmod.EnemyList.Count > 0)
      {
        Character _nearest = null;
        // Starting at 10000 means an enemy at that distance or farther is never chosen.
        float _distance = 10000f;
        foreach (GameObject _enemy in _cmod.EnemyList)
        {
          // The null check skips entries whose enemy has already been destroyed.
          if (_enemy != null)
          {
            Character _enemyCharacter = _enemy.GetComponent<Character>();
            float _tdist = Vector3.Distance(a_character.transform.position, _enemy.transform.position);
            // The strict comparison keeps the earlier enemy in the list when two are equally
            // close.
            if (_enemyCharacter != null && _tdist < _distance &&
                FactionManager.IsEnemy(a_character, _enemyCharacter))
            {
              _nearest = _enemyCharacter;
              _distance = _tdist;
            }
          }
        }

        if (_nearest != null)
        {
          Vector3 _hand = Vector3.zero;
          if (a_character is Player)
          {
            _hand = (a_character as Player).m_leftHand.position;
          }
          else
          {
            _hand = a_character.transform.position;
          }
          ParticleManager.SpawnRaijinLightning(_hand, a_character.AilmentParticleSpawnPoint.gameObject);
          SoundManager.PlayOneShotAudioClip(SoundType.SOUND_RaijinZap);
          RaijinChain _chain = (Object.Instantiate(s_chainObject, _nearest.transform.position, Quaternion.identity) as GameObject).GetComponent<RaijinChain>();
          // The radius is assigned before Initialize runs, so it is already in place during
          // initialization.
          _chain.m_chainSearchRadius = SEARCH_RADIUS;
          _chain.Initialize(a_character, _nearest, CHAIN_DAMAGE);
        }
      }
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Chain lightning");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathRaijinIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathRaijinIcon") as Texture2D;
    }
    return s_icon;
  }
}
