using System.Collections;
using UnityEngine;

/// <summary>
/// The Master Alchemist: he keeps to his lab and every while brews one of its hazards at the
/// heroes: ice spikes up from the floor, poison rain over one of its zones, lab assistants from
/// their doors, or a pot thrown from his cauldron once it is out.
/// </summary>
public class BossAlchemist : Enemy
{
	private const float BREW_TIME = 3.0f;
	private const float HAZARD_TIME = 2.0f;
	private const int SPIKE_DAMAGE = 100;
	private const float POISON_RATE = 0.5f;
	private const int POISON_DAMAGE = 10;
	private const int MAX_ASSISTANTS = 2;
	private const string ASSISTANT = "Characters/Enemies/Alchemist";

	public GameObject m_IceSpikes;
	public GameObject[] m_poisonRainZones;
	public GameObject[] m_poisonRainParticles;
	public GameObject m_CauldronSpoon;
	public GameObject[] m_labAssistantSpawnPoints;
	public GameObject m_potSpawnPoint;
	public GameObject m_Cauldron;

	private float m_brewTimer;

	protected override void Awake()
	{
		base.Awake();
		m_isBoss = true;
	}

	void Update()
	{
		m_brewTimer += Time.deltaTime;
		if (m_brewTimer < BREW_TIME || CurrentHealth <= 0)
		{
			return;
		}
		m_brewTimer = 0.0f;
		switch (Random.Range(0, 4))
		{
			case 0:
				StartCoroutine(Hazard(m_IceSpikes, null, hero => hero.TakeDamage(this, DamageType.DAMAGE_Spikes, SPIKE_DAMAGE, 0, Vector3.up * 10.0f, 0.25f)));
				break;
			case 1:
				int zone = Random.Range(0, m_poisonRainZones.Length);
				StartCoroutine(Hazard(m_poisonRainZones[zone], m_poisonRainParticles[zone], hero => hero.GivePoisonDOTEffect(POISON_RATE, POISON_DAMAGE, HAZARD_TIME)));
				break;
			case 2:
				CallAssistants();
				break;
			default:
				Character hero = NearestHero();
				if (m_Cauldron != null && hero != null)
				{
					Attack(hero);
				}
				break;
		}
	}

	/// <summary>
	/// a_hazard is out for a while, its look a_look with it; the heroes in it get a_effect once.
	/// </summary>
	private IEnumerator Hazard(GameObject a_hazard, GameObject a_look, System.Action<Character> a_effect)
	{
		a_hazard.SetActive(true);
		if (a_look != null)
		{
			a_look.SetActive(true);
		}
		yield return null;
		foreach (GameObject player in m_gameManager.ActivePlayers)
		{
			if (player != null && player.collider.bounds.Intersects(a_hazard.collider.bounds))
			{
				a_effect(player.GetComponent<Character>());
			}
		}
		yield return new WaitForSeconds(HAZARD_TIME);
		a_hazard.SetActive(false);
		if (a_look != null)
		{
			a_look.SetActive(false);
		}
	}

	/// <summary>
	/// An assistant comes from each door while there are fewer than two; the room holds them as
	/// its enemies.
	/// </summary>
	private void CallAssistants()
	{
		if (GameObject.FindGameObjectsWithTag("Enemy").Length > MAX_ASSISTANTS)
		{
			return;
		}
		foreach (GameObject door in m_labAssistantSpawnPoints)
		{
			GameObject assistant = Instantiate(Resources.Load(ASSISTANT), door.transform.position, Quaternion.identity) as GameObject;
			ParticleManager.SpawnEnemyPoofParticle(door.transform.position);
			m_gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount(assistant);
		}
	}
}
