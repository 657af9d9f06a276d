/*
 * Runs the Balor survival event. On a first visit it locks the room, activates the eye after a
 * delay, starts trial music, and lets the eye move and then fire. Update counts down 30 s, stops
 * firing for the last 2 s and posts the time left every 10 s. Once the timer falls below zero,
 * EndEvent unlocks the room, restores level music, hides the eye, spawns a spirit, clears
 * slimeballs and has a small chance of spawning a Balor aspect. A revisit only shows a message.
 */
using UnityEngine;
using System.Collections;

public class BalorRoom : RoomEvent
{
  public BalorEventEye m_eye;
  public Transform m_normalLootSpawn;
  public Transform m_aspectSpawn;
  
  private bool m_started;
  private float m_eventTimer;
  private float m_reminderIntervalTimer;
  
  private string m_greeting = Localize.String("Survive Balor's Onslaught.");
  private string m_midwayBrokenMessage = Localize.String("Well done.");
  private string m_brokenMessage = Localize.String("You have no business here.");

  private float m_eventTime = 30f;
  private float m_reminderInterval = 10f;
  
  private void Update()
  {
    // Update the reminder text.
    if(m_started && m_eventTimer >= 0f)
    {
      // m_started becomes true only inside StartEvent, 2.5 s after Initialize, so the 30 s
      // countdown starts then.
      m_eventTimer -= Time.deltaTime;
      m_reminderIntervalTimer -= Time.deltaTime;
      
      if(m_eventTimer <= 2f && m_eye != null)
      {
        m_eye.m_canFire = false;
      }
      
      if(m_reminderIntervalTimer <= 0f)
      {
        // The remaining time is rounded, so starting from 30 and 10 the reminders read 20 and then
        // 10.
        m_gameManager.GUI.SendMessageText(Localize.String(Mathf.RoundToInt(m_eventTimer) + " seconds remaining."), true);
        m_reminderIntervalTimer = m_reminderInterval;
      }
    }
    
    // Fini!
    else if(m_started)
    {
      // Reached on the first frame after the timer falls below zero. Clearing m_started makes
      // EndEvent start only once.
      StartCoroutine("EndEvent");
      m_started = false;
    }
  }
  
  public override void Initialize(Module a_module, bool a_previouslyVisited, object a_savedData)
  {
    base.Initialize(a_module, a_previouslyVisited, a_savedData);
    
    // If this is the player's first visit, then run the dance.
    if(!a_previouslyVisited)
    {
      // Show greeting message.
      PersistentManager.SetEventRoomVisited(EventType.EVENT_Balor);
      m_gameManager.GUI.SendMessageText(m_greeting, true);
      // Both timers are set only on a first visit, the only path that starts the event.
      m_eventTimer = m_eventTime;
      m_reminderIntervalTimer = m_reminderInterval;
      
      StartCoroutine("StartEvent");
    }

    // The event is already over.
    else
    {
      m_gameManager.GUI.SendMessageText(m_brokenMessage, true);
    }
  }

  private IEnumerator StartEvent()
  {
    m_module.ForceLock = true;
    // The room locks at once, but the eye appears only after 2.5 s.
    yield return new WaitForSeconds(2.5f);
    m_eye.transform.gameObject.SetActive(true);
    // Waits one frame after activating the eye before spawning effects at its position.
    yield return null;
    ParticleManager.SpawnEnemyPoofParticle(m_eye.transform.position);
    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EnemyPoofIn);
    SoundManager.PlayBGMAudio(SoundType.SOUND_Trial, true, false);
    
    m_started = true;
    m_eye.m_canMove = true;

    yield return new WaitForSeconds(0.7f);

    // The eye's collider turns on and it starts firing only after a further 0.7 s of movement.
    m_eye.collider.enabled = true;
    m_eye.m_canFire = true;
  }
  
  private IEnumerator EndEvent()
  {
    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AlchemistPoofIn);
    
    // Reset music.
    switch(m_gameManager.Level.LevelTheme)
    {
    case LevelManager.LevelType.LEVEL_Spring:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Spring, true, false);
      break;
    case LevelManager.LevelType.LEVEL_Summer:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Summer, true, false);
      break;
    case LevelManager.LevelType.LEVEL_Fall:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Fall, true, false);
      break;
    case LevelManager.LevelType.LEVEL_Winter:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Winter, true, false);
      break;
    case LevelManager.LevelType.LEVEL_Astral:
      SoundManager.PlayBGMAudio(SoundType.SOUND_Astral, true, false);
      break;
    }

    m_module.ForceLock = false;

    m_gameManager.GUI.SendMessageText(m_midwayBrokenMessage, true);
    ParticleManager.SpawnEnemyPoofParticle(m_eye.transform.position);
    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AlchemistPoofOut);
    
    m_eye.m_canFire = false;
    m_eye.m_canMove = false;
    m_eye.transform.gameObject.SetActive(false);
    
    ParticleManager.SpawnItemPoofParticle(m_normalLootSpawn.position);
    LootManager.GetSpirit(m_normalLootSpawn.position, false, false);

    // Clear out slimey balls.
    GameObject[] _magicBalls = GameObject.FindGameObjectsWithTag("CleanUp");
    // Only CleanUp-tagged objects with a DancingSlimeball are removed, together with their root
    // object. The yield spreads the removals over frames, one per frame.
    for(int i = 0; i < _magicBalls.Length; ++i)
    {
      DancingSlimeball _ball = _magicBalls[i].GetComponent<DancingSlimeball>();
      if(_ball != null)
      {
        ParticleManager.SpawnSmallPoof(_ball.transform.root.position);
        Destroy(_ball.transform.root.gameObject);

        yield return null;
      }
    }

    // Give the player an aspect.
    if(Random.Range(0f, 1f) <= 0.05f)
    {
      // Reached on about one completed event in 20.
      ParticleManager.SpawnItemPoofParticle(m_aspectSpawn.position);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
      LootManager.GetBalor(m_aspectSpawn.position, false, false);
    }
  }
}
