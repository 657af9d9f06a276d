using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Something lying in a room that a hero can take. Hearts, influence and keys are taken as a
/// hero touches them; the rest (weapons, scrolls, spirits, stat boosts) when he stands on it, its
/// name in the message box and the marker over his head, and presses melee. A shop's wares are all
/// taken that way, for their price in influence. The first of a kind taken is a journal discovery.
/// </summary>
public class Pickup : MonoBehaviour
{
	public enum PickupType
	{
		PICKUP_Breath,
		PICKUP_Health,
		PICKUP_Armor,
		PICKUP_Spirit,
		PICKUP_Key,
		PICKUP_Influence,
		PICKUP_StatBoost,
		PICKUP_Aspect,
		PICKUP_Weapon,
		PICKUP_Spell,
	}

	/// <summary>
	/// The most influence the heroes can hold.
	/// </summary>
	public const int MAX_INFLUENCE = 999;

	public PickupType m_pickupType;
	/// <summary>
	/// A heart's health or armored health in hundredths of a heart, or the influence or keys.
	/// </summary>
	public int m_amount = 1;
	/// <summary>
	/// A heart that raises max health by its amount before it heals.
	/// </summary>
	public bool m_raisesMaxHealth;
	/// <summary>
	/// The influence the item costs in a shop, less what the taker's attachments take off;
	/// nothing elsewhere.
	/// </summary>
	public int m_price;

	/// <summary>
	/// The slots an aspect goes into: the weapon's, the hero's own or his spell's.
	/// </summary>
	public Aspect.AspectDefinitionType m_aspectSlot = Aspect.AspectDefinitionType.DEFINITION_Weapon;

	private WeaponAttachment m_attachment;
	private Aspect m_aspect;
	private Breath m_breath;
	private StatBoost m_statBoost;
	private bool m_dissolveIn;

	void OnTriggerEnter(Collider a_other)
	{
		Player hero = a_other.GetComponent<Player>();
		if (hero == null || hero.CurrentHealth <= 0)
		{
			return;
		}
		if (m_price == 0 && (m_pickupType == PickupType.PICKUP_Health || m_pickupType == PickupType.PICKUP_Armor ||
			m_pickupType == PickupType.PICKUP_Influence || m_pickupType == PickupType.PICKUP_Key))
		{
			Take(hero);
			return;
		}
		hero.NearPickup = this;
		GameManager().GUI.SendMessageText(GetName() + "\n" + GetShortText() + (m_price > 0 ? "\n" + Localize.String("Price") + " " + Price(hero) : string.Empty), true);
	}

	void OnTriggerExit(Collider a_other)
	{
		Player hero = a_other.GetComponent<Player>();
		if (hero != null && hero.NearPickup == this)
		{
			hero.NearPickup = null;
		}
	}

	/// <summary>
	/// a_hero takes the item: a scroll or weapon in hand is dropped here for the new one, a spirit
	/// or stat boost stays with him for the run, a heart heals (armors) him, influence and keys go
	/// to the heroes' store; an aspect goes into a free slot of its kind, or into slot a_replace,
	/// and when none is free he is asked which it replaces.
	/// </summary>
	public void Take(Player a_hero, int a_replace = -1)
	{
		GameManager gameManager = GameManager();
		if (m_price > 0)
		{
			if (Player.CurrentInfluence < Price(a_hero))
			{
				gameManager.GUI.SendMessageText(Localize.String("Not enough influence"), true);
				return;
			}
			Player.CurrentInfluence -= Price(a_hero);
			m_price = 0;
		}
		JournalPage page = JournalPage.PAGE_Invalid;
		switch (m_pickupType)
		{
			case PickupType.PICKUP_Spell:
				Spell spell = transform.parent.GetComponent<Spell>();
				if (a_hero.EquippedSpell != null)
				{
					a_hero.EquippedSpell.UnequipSpell();
				}
				spell.EquipSpell(a_hero);
				gameManager.EquippedSpellThisRun = true;
				page = Page("PAGE_" + Spell.GetName(spell.Type).Replace(" ", string.Empty));
				break;
			case PickupType.PICKUP_Weapon:
				Weapon weapon = transform.parent.GetComponentInChildren<Weapon>();
				if (a_hero.EquippedMeleeWeapon != null)
				{
					a_hero.EquippedMeleeWeapon.UnequipWeapon();
				}
				weapon.EquipWeapon(a_hero);
				gameManager.EquippedWeaponThisRun = true;
				GrantArmoredHeart(a_hero, weapon.Attachments);
				page = Page("PAGE_" + weapon.Type.ToString().Substring("TYPE_".Length).Replace("Unique", string.Empty));
				break;
			case PickupType.PICKUP_Spirit:
				a_hero.ConsumedSpirits.Add(new Spirit(m_attachment));
				GrantArmoredHeart(a_hero, new List<WeaponAttachment> { m_attachment });
				gameManager.GUI.SendMessageText(m_attachment.GetShortDescription(), true);
				page = Page("PAGE_SpiritOf" + m_attachment.Type.ToString().Substring("ATTACHMENT_".Length));
				break;
			case PickupType.PICKUP_Aspect:
				// Fortuna's turns into another god's as it is taken.
				if (m_aspect is AspectOfFortuna)
				{
					m_aspect = (m_aspect as AspectOfFortuna).GetRandomAspect() ?? m_aspect;
				}
				Aspect gift = m_aspect;
				if (!a_hero.EquipAspect(gift, m_aspectSlot, a_replace))
				{
					gameManager.GUI.ActivateAspectConflictHUD(a_hero, this, m_aspectSlot);
					return;
				}
				gameManager.EquippedAspectThisRun = true;
				gameManager.GUI.SendMessageText(gift.GetAspectNameInfo(), true);
				page = gift.Type.ConvertToJournalPage();
				break;
			case PickupType.PICKUP_Breath:
				if (a_hero.EquippedBreath != null)
				{
					LootManager.GetBreath(transform.position, a_hero.EquippedBreath, true);
				}
				a_hero.EquippedBreath = m_breath;
				page = Page("PAGE_BreathOf" + m_breath.Type.ToString().Substring("BREATH_".Length));
				break;
			case PickupType.PICKUP_StatBoost:
				a_hero.AddStatBoost(m_statBoost);
				gameManager.GUI.SendMessageText(StatBoost.GetItemText(m_statBoost.Type), true);
				foreach (WeaponAttachment attachment in a_hero.Attachments())
				{
					attachment.OnPickupStatBoost(a_hero);
				}
				break;
			case PickupType.PICKUP_Health:
				// An attachment may turn a heart that only heals into an armored one.
				if (!m_raisesMaxHealth && Random.Range(0.0f, 1.0f) < a_hero.AttachmentsTotal(attachment => attachment.ChanceToTurnArmored()))
				{
					a_hero.AdjustArmoredHealth(m_amount);
					SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ArmorHearts);
					break;
				}
				if (m_raisesMaxHealth)
				{
					a_hero.RaiseMaxHealth(m_amount);
				}
				// The hero's aspects may make a heart heal more.
				int heal = m_amount;
				foreach (Aspect aspect in a_hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player))
				{
					aspect.OnHealthPickup(transform.position, m_amount, ref heal);
				}
				a_hero.AdjustHealth(heal);
				SoundManager.PlayOneShotAudioClip(m_amount >= HeartPiece.MAX_PLAYER_HEART ? SoundType.SOUND_WholeHealthPickup : SoundType.SOUND_HalfHealthPickup);
				break;
			case PickupType.PICKUP_Armor:
				// An attachment may give half as much again.
				a_hero.AdjustArmoredHealth(a_hero.AttachmentsTotal(attachment => attachment.ArmorUp() ? 1.0f : 0.0f) > 0.0f ? m_amount * 3 / 2 : m_amount);
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ArmorHearts);
				break;
			case PickupType.PICKUP_Influence:
				int influence = m_amount;
				foreach (WeaponAttachment attachment in a_hero.Attachments())
				{
					attachment.OnInfluencePickup(ref influence);
				}
				Player.CurrentInfluence = Mathf.Min(Player.CurrentInfluence + influence, MAX_INFLUENCE);
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_InfluencePickup);
				break;
			case PickupType.PICKUP_Key:
				Player.CurrentKeys += m_amount;
				foreach (WeaponAttachment attachment in a_hero.Attachments())
				{
					attachment.OnPickupKey(a_hero);
				}
				break;
		}
		a_hero.NearPickup = null;
		page.Discover(gameManager.GUI);
		if (m_pickupType != PickupType.PICKUP_Spell && m_pickupType != PickupType.PICKUP_Weapon)
		{
			if (gameManager.Level.CurrentModule != null)
			{
				gameManager.Level.CurrentModule.UpdatePersistentObjectList(gameObject, false);
			}
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// The name shown while a hero stands on the item.
	/// </summary>
	public string GetName()
	{
		switch (m_pickupType)
		{
			case PickupType.PICKUP_Spell:
				return transform.parent.GetComponent<Spell>().GetSpellName();
			case PickupType.PICKUP_Weapon:
				return transform.parent.GetComponentInChildren<Weapon>().GetWeaponName();
			case PickupType.PICKUP_Spirit:
				return Localize.String("Spirit") + m_attachment.GetSuffix();
			case PickupType.PICKUP_StatBoost:
				return Localize.String("Stat Boost");
			case PickupType.PICKUP_Aspect:
				return m_aspect.GetAspectNameInfo();
			case PickupType.PICKUP_Breath:
				return m_breath.GetName();
			default:
				return Localize.String("Heart");
		}
	}

	/// <summary>
	/// The short text shown under the name.
	/// </summary>
	public string GetShortText()
	{
		switch (m_pickupType)
		{
			case PickupType.PICKUP_Spell:
				return transform.parent.GetComponent<Spell>().GetSpellDescription();
			case PickupType.PICKUP_Weapon:
				return transform.parent.GetComponentInChildren<Weapon>().GetWeaponDecription();
			case PickupType.PICKUP_Spirit:
				return m_attachment.GetShortDescription();
			case PickupType.PICKUP_StatBoost:
				return StatBoost.GetItemText(m_statBoost.Type);
			case PickupType.PICKUP_Aspect:
				return m_aspectSlot == Aspect.AspectDefinitionType.DEFINITION_Weapon ? Localize.String("Weapon:") + " " + m_aspect.GetAspectWeaponInfo() :
					m_aspectSlot == Aspect.AspectDefinitionType.DEFINITION_Spell ? Localize.String("Spell:") + " " + m_aspect.GetAspectSpellInfo() :
					Localize.String("Player:") + " " + m_aspect.GetAspectPlayerInfo();
			case PickupType.PICKUP_Breath:
				return m_breath.GetShortDescription();
			default:
				return m_raisesMaxHealth ? Localize.String("Max health up!") : Localize.String("Heals");
		}
	}

	/// <summary>
	/// What a_hero pays for the item.
	/// </summary>
	private int Price(Player a_hero)
	{
		return Mathf.RoundToInt(m_price * a_hero.AttachmentsProduct(attachment => attachment.PurchaseDiscount()));
	}

	/// <summary>
	/// Makes a pickup that came out of a container or was dropped ready to be taken: a spirit or a
	/// stat boost laid out bare gets its content as the loot rolls it, and it is kept in the room it
	/// lies in.
	/// </summary>
	public void AwakeFromContainer()
	{
		if (m_pickupType == PickupType.PICKUP_Spirit && m_attachment == null)
		{
			m_attachment = LootManager.RandomSpirit();
		}
		if (m_pickupType == PickupType.PICKUP_StatBoost && m_statBoost == null)
		{
			m_statBoost = LootManager.RandomStatBoost();
		}
		GameManager gameManager = GameManager();
		if (gameManager.Level.CurrentModule != null && m_pickupType != PickupType.PICKUP_Spell && m_pickupType != PickupType.PICKUP_Weapon)
		{
			gameManager.Level.CurrentModule.UpdatePersistentObjectList(gameObject, true);
		}
	}

	/// <summary>
	/// An attachment that grants an armored heart gives it as it is taken up.
	/// </summary>
	private static void GrantArmoredHeart(Player a_hero, List<WeaponAttachment> a_attachments)
	{
		foreach (WeaponAttachment attachment in a_attachments)
		{
			if (attachment.GrantsArmoredHeart())
			{
				a_hero.AdjustArmoredHealth(ArmorHeartPiece.ARMORED_HEART_AMOUNT);
			}
		}
	}

	private static JournalPage Page(string a_name)
	{
		JournalPage page;
		return System.Enum.TryParse(a_name, out page) ? page : JournalPage.PAGE_Invalid;
	}

	private static GameManager GameManager()
	{
		return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// The spirit's attachment, for a spirit.
	/// </summary>
	public WeaponAttachment Attachment
	{
		set
		{
			m_attachment = value;
		}
	}

	/// <summary>
	/// The god's aspect, for an aspect.
	/// </summary>
	public Aspect Aspect
	{
		set
		{
			m_aspect = value;
		}
	}

	public Breath Breath
	{
		set
		{
			m_breath = value;
		}
	}

	public StatBoost Boost
	{
		set
		{
			m_statBoost = value;
		}
	}

	/// <summary>
	/// Whether the item fades in where it appears.
	/// </summary>
	public bool DissolveIn
	{
		get
		{
			return m_dissolveIn;
		}
		set
		{
			m_dissolveIn = value;
		}
	}
}
