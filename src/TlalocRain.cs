/*
 * Three cloud-and-hail effects built on one pattern. A coroutine fades the cloud's renderers in by
 * driving the material float _Dissolve from 0 to 1 over DISSOLVE_TIME, the hail particles then
 * start, and a later fade from 1 to 0 hides the cloud before the object goes. TlalocPlayerRain
 * only shows this for a fixed two seconds and deals no damage. TlalocSpellRain and
 * TlalocWeaponRain keep their trigger collider off until the fade-in ends. Then FixedUpdate opens
 * a one-step window every DAMAGE_RATE in which OnTriggerStay hurts each overlapping enemy of the
 * source. The weapon rain also follows its source and can have its lifetime restarted.
 */
using UnityEngine;
using System.Collections;

public class TlalocPlayerRain : MonoBehaviour
{
    //---- Constants ----//
    private const float DISSOLVE_TIME = 0.2f;
    //---- Private Variables ----//
    private float m_dissolveTimer;
    private ParticleSystem m_hail;
    private GameObject m_cloud;
    private AudioSource m_rainSFX;

    public void Initialize() 
	{
        // Both children must sit under the prefab with exactly these names, since the coroutine
        // uses them without a null check.
        m_hail = transform.FindChild("Tlaloc_Hail").particleSystem;
        m_cloud = transform.FindChild("TlalocWeaponCloud").gameObject;

        // The whole show runs in this one coroutine: fade in, two seconds of hail, fade out, then
        // the sound and object are destroyed, so Initialize must be called once to start it.
        StartCoroutine("DissolveRain");

        // Play audio
        if (m_rainSFX == null)
        {
            // The clip is set to loop, so it keeps playing until DissolveRain destroys this
            // AudioSource at the very end.
            m_rainSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_TlalocRain);
            if (m_rainSFX != null)
            {
                m_rainSFX.loop = true;
            }
        }
	}

    // Private Methods
    private IEnumerator DissolveRain()
    {
        m_dissolveTimer = 0f;

        // Time.deltaTime is added before the lerp, so the last frame's ratio can pass 1; the loop
        // after this one pins the value at exactly 1.
        while (m_dissolveTimer < DISSOLVE_TIME)
        {
            m_dissolveTimer += Time.deltaTime;

            foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
            {
                _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(0f, 1f, m_dissolveTimer / DISSOLVE_TIME));
            }

            yield return null;
        }

        foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
        {
            _renderer.material.SetFloat("_Dissolve", 1f);
        }

        // Start the player rain effect
        m_hail.Play();

        // Rain for 2s
        yield return new WaitForSeconds(2.0f);
        
        // Stop the rain effects from spawning new particles
        foreach (ParticleSystem _system in m_hail.GetComponentsInChildren<ParticleSystem>())
        {
            // Stopping with children halts emission on every hail system while particles already
            // falling can finish.
            _system.Stop(true);
        }

        // Reset the timer for the second sequence
        m_dissolveTimer = 0f;

        #region Dissolve Second

        while (m_dissolveTimer < DISSOLVE_TIME)
        {
            m_dissolveTimer += Time.deltaTime;

            foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
            {
                // The same fade run backwards, from 1 to 0, hiding the cloud again before the
                // object is destroyed.
                _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(1f, 0f, m_dissolveTimer / DISSOLVE_TIME));
            }

            yield return null;
        }

        foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
        {
            _renderer.material.SetFloat("_Dissolve", 0f);
        }

        #endregion

        Destroy(m_rainSFX);
        Destroy(gameObject);
    }
}

public class TlalocSpellRain : MonoBehaviour 
{
    //---- Constants ----//
    private const float DAMAGE_RATE = 0.4f;
    private const float DISSOLVE_TIME = 0.2f;
    //---- Private Variables ----//
    private Character m_source;
    private float m_timer;
    private bool m_acceptingDamage;
    private int m_damage;
    #region Particles
    private float m_dissolveTimer;
    private bool m_dissolveFinished;

    private ParticleSystem m_hail;
    private GameObject m_cloud;
    private AudioSource m_rainSFX;

    #endregion   

    #region Initialization

    public void Initialize(Character a_source, float a_lifetime, int a_damage) 
    {
		tag = "CleanUp";

		// No damage until the cloud has faded in; Dissolve turns the collider on once it finishes.
		collider.enabled = false;

        m_source = a_source;
        m_damage = a_damage;
        m_acceptingDamage = false;
        m_dissolveFinished = false;

        m_hail = transform.FindChild("Tlaloc_Hail").particleSystem;
        m_cloud = transform.FindChild("TlalocWeaponCloud").gameObject;

		StartCoroutine("Dissolve");
		// Fade-out starts DISSOLVE_TIME early so it ends just as the delayed Destroy below fires:
		// with a_lifetime 3, StopRain runs at 2.8s and the object is removed at 3.0s.
		Invoke("StopRain", a_lifetime - DISSOLVE_TIME);
        
        // Play audio
        if (m_rainSFX == null)
        {
            m_rainSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_TlalocRain);
            if (m_rainSFX != null)
            {
                m_rainSFX.loop = true;
            }
        }

        Destroy(gameObject, a_lifetime);
    }

    private IEnumerator Dissolve()
    {
        m_dissolveTimer = 0f;

        // With no cloud the fade is skipped, and damage and hail start on the first frame.
        if (m_cloud != null)
        {
            while (m_dissolveTimer < DISSOLVE_TIME)
            {
                m_dissolveTimer += Time.deltaTime;

                foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
                {
                    _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(0f, 1f, m_dissolveTimer / DISSOLVE_TIME));
                }

                yield return null;
            }
        }

        // Lets FixedUpdate start counting; since m_timer starts at zero, the first hit lands
        // DAMAGE_RATE after the cloud is fully shown.
        m_dissolveFinished = true;

        collider.enabled = true;

		m_hail.Play();
    }

    private void StopRain()
    {
		StartCoroutine("DissolveOut");
        // The looping rain sound ends when the fade-out begins, not when the object is destroyed.
        Destroy(m_rainSFX);
    }

    private IEnumerator DissolveOut()
    {
        m_dissolveFinished = false;
        // With the collider off OnTriggerStay no longer runs, which is what ends the damage here,
        // since FixedUpdate only touches the window flag while m_dissolveFinished is true.
        collider.enabled = false;
        // Turning off loop lets the current hail cycle run out instead of cutting the particles
        // off at once.
        m_hail.loop = false;
        m_dissolveTimer = 0f;

        if (m_cloud != null)
        {
            while (m_dissolveTimer < DISSOLVE_TIME)
            {
                m_dissolveTimer += Time.deltaTime;

                foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
                {
                    _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(1f, 0f, m_dissolveTimer / DISSOLVE_TIME));
                }

                yield return null;
            }
        }
    }

    #endregion

    /// <summary>
    /// Opens a one-step damage window every DAMAGE_RATE: at 0.4s, a target staying in the rain for
    /// 2s is hit about 5 times. Each window resets the flag on the next physics step.
    /// </summary>
    private void FixedUpdate() 
    {
        if (m_dissolveFinished)
        {
            m_acceptingDamage = false;
            // Inside FixedUpdate Unity's Time.deltaTime returns the fixed step, so m_timer counts
            // physics time.
            m_timer += Time.deltaTime;

            if (m_timer >= DAMAGE_RATE)
            {
                m_timer = 0f;
                m_acceptingDamage = true;
            }
        }
    }

    /// <summary>
    /// Every overlapping enemy is damaged once per open window, since the window lasts a single
    /// physics step.
    /// </summary>
    private void OnTriggerStay(Collider a_collider) 
    {
        if (m_acceptingDamage)
        {
            // Only a Character on the collider's own object is found; a collider on a child of the
            // character is passed over.
            Character _char = a_collider.GetComponent<Character>();

            if ((_char != null) && (m_source != null) && FactionManager.IsEnemy(m_source, _char))
            {
                if (_char.AilmentParticleSpawnPoint != null)
                {
                    ParticleManager.SpawnTlalocRainImpact(_char.AilmentParticleSpawnPoint.position);
                }

                // No stagger and no knockback: the rain deals only m_damage.
                _char.TakeDamage(m_source, DamageType.DAMAGE_GenericAspect, m_damage, 0, Vector3.zero, 0.25f, true, true);
            }
        }
    }
}

// Custom class to use for the T'laloc weapon effect placed on player's back.
public class TlalocWeaponRain : MonoBehaviour
{
    //---- Constants ----//
    private const float DAMAGE_RATE = 0.1f;
    private const float DISSOLVE_TIME = 0.2f;
    //---- Private Variables ----//
    private Character m_source;
    private float m_timer;
    private bool m_acceptingDamage;
    private float m_lifetime;
    private int m_damage;
    #region Particles
    private float m_dissolveTimer;
    private bool m_dissolveFinished;

    private ParticleSystem m_hail;
    private GameObject m_cloud;
    private AudioSource m_rainSFX;
    #endregion   

    #region Initialization

    public void Initialize(Character a_source, float a_lifetime, int a_damage, Vector3 a_size)
    {
        tag = "CleanUp";

        collider.enabled = false;

        m_source = a_source;
        m_damage = a_damage;
        m_lifetime = a_lifetime;

        // The cloud is sized by a_size, placed so its centre sits half its height above the
        // source, then parented to the source's AilmentParticleSpawnPoint so it moves with the
        // character.
        transform.localScale = a_size;
        transform.position = a_source.transform.position + Vector3.up * (0.5f * a_size.y);
        transform.parent = m_source.AilmentParticleSpawnPoint;

        m_acceptingDamage = false;
        m_dissolveFinished = false;

        m_hail = transform.FindChild("Tlaloc_Hail").particleSystem;
        m_cloud = transform.FindChild("TlalocWeaponCloud").gameObject;

        StartCoroutine("Dissolve");
        Invoke("StopRain", m_lifetime - DISSOLVE_TIME);
        // Destruction goes through an Invoke rather than a delayed Destroy so that ResetTimer can
        // cancel it together with StopRain.
        Invoke("DestroyRain", m_lifetime);

        // Play audio
        if (m_rainSFX == null)
        {
            m_rainSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_TlalocRain);
            if (m_rainSFX != null)
            {
                m_rainSFX.loop = true;
            }
        }
    }

    public void ResetTimer()
    {
        // Restarts the full lifetime from now: with m_lifetime 5, a reset 4s in moves the fade-out
        // to 8.8s and destruction to 9s, the rain staying at full strength in between.
        CancelInvoke("StopRain");
        CancelInvoke("DestroyRain");

        // Both fades were started by name, which is what lets them be stopped by name; stopping
        // Dissolve early is why the state it would have set is applied below by hand.
        StopCoroutine("Dissolve");
        StopCoroutine("DissolveOut");

        // Forces the cloud fully visible in case the reset lands during the fade-out. The hail
        // loop, collider, damage and sound are restored as well.
        foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
        {
            _renderer.material.SetFloat("_Dissolve", 1f);
        }

        m_hail.loop = true;
        m_hail.Play();
        collider.enabled = true;
        m_dissolveFinished = true;

        // DissolveOut may already have destroyed the sound, in which case a new looping clip is
        // started here.
        if (m_rainSFX == null)
        {
            m_rainSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_TlalocRain);
            if (m_rainSFX != null)
            {
                m_rainSFX.loop = true;
            }
        }

        Invoke("StopRain", m_lifetime - DISSOLVE_TIME);
        Invoke("DestroyRain", m_lifetime);
    }

    private void DestroyRain()
    {
        Destroy(gameObject);
    }

    private IEnumerator Dissolve()
    {
        m_dissolveTimer = 0f;

        if (m_cloud != null)
        {
            while (m_dissolveTimer < DISSOLVE_TIME)
            {
                m_dissolveTimer += Time.deltaTime;

                foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
                {
                    _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(0f, 1f, m_dissolveTimer / DISSOLVE_TIME));
                }

                yield return null;
            }
        }

        m_dissolveFinished = true;

        collider.enabled = true;

        m_hail.Play();
    }

    private void StopRain()
    {
        StartCoroutine("DissolveOut");
    }

    private IEnumerator DissolveOut()
    {
        m_dissolveFinished = false;
        collider.enabled = false;
        m_hail.loop = false;
        m_dissolveTimer = 0f;

        // Unlike the spell rain, the sound is destroyed inside DissolveOut itself, so a reset
        // during the fade-out finds it gone and starts it afresh.
        Destroy(m_rainSFX);

        if (m_cloud != null)
        {
            while (m_dissolveTimer < DISSOLVE_TIME)
            {
                m_dissolveTimer += Time.deltaTime;

                foreach (Renderer _renderer in m_cloud.GetComponentsInChildren<Renderer>())
                {
                    _renderer.material.SetFloat("_Dissolve", Mathf.Lerp(1f, 0f, m_dissolveTimer / DISSOLVE_TIME));
                }

                yield return null;
            }
        }
    }

    #endregion

    private void FixedUpdate()
    {
        if (m_dissolveFinished)
        {
            m_acceptingDamage = false;
            m_timer += Time.deltaTime;

            // At 0.1s this window opens about ten times a second, four times as often as the spell
            // rain's.
            if (m_timer >= DAMAGE_RATE)
            {
                m_timer = 0f;
                m_acceptingDamage = true;
            }
        }
    }

    private void OnTriggerStay(Collider a_collider)
    {
        if (m_acceptingDamage)
        {
            Character _char = a_collider.GetComponent<Character>();

            if ((_char != null) && (m_source != null) && FactionManager.IsEnemy(m_source, _char))
            {
                ParticleManager.SpawnTlalocRainImpact(_char.AilmentParticleSpawnPoint.position);
                _char.TakeDamage(m_source, DamageType.DAMAGE_GenericAspect, m_damage, 0, Vector3.zero, 0.25f, false, false);
            }
        }
    }
}
