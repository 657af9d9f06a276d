/*
 * Maps each UnlockType value to its save flag, its display name, its category label, its condition
 * text and its icons, all as extension methods so callers can write a_type.IsUnlocked() or
 * a_type.Unlock(). Flag reads and writes go through PersistentManager. For blessings, spirits,
 * weapons and spells, the unlock value is first translated into the matching Aspect,
 * WeaponAttachment, Weapon or Spell type. Text comes from Localize.String and icons from static
 * getters on the character, aspect, attachment, weapon and spell classes. Every method is a
 * stateless switch or range test, and every method except Lock throws System.Exception for a value
 * it does not handle.
 */
using UnityEngine;
using System;

/// <summary>
/// Static so its methods can extend UnlockType. It holds no fields, so each call only reads or
/// writes PersistentManager, Localize, UnlockManager and the icon classes it names. Adding an
/// UnlockType member means adding a case to each switch here, and also checking the numeric
/// brackets in GetUnlockTypeString.
/// </summary>
public static class UnlockTypeExtensions
{
    /// <summary>
    /// Checks if the unlock is unlocked.
    /// </summary>
    /// <returns><c>true</c>, if unlocked, <c>false</c> otherwise.</returns>
    /// <param name="a_type">A type.</param>
    public static bool IsUnlocked(this UnlockType a_type)
    {
        // Answers by calling exactly one PersistentManager getter and returning its result
        // unchanged. Nothing is cached here. Each base character has its own named getter. The
        // player variants are looked up by the UnlockType itself. Blessings, spirits, weapons and
        // spells are first translated into their own subsystem's enum. Each case must stay paired
        // with the same case in Unlock, or a flag written there will be read back from a different
        // key here.
        switch (a_type)
        {
            // The seven base characters each have a dedicated boolean getter, paired with the
            // SetXUnlocked(bool) calls in Unlock and Lock.
            case UnlockType.UNLOCK_Memnon:
                return PersistentManager.GetMemnonUnlocked();
            case UnlockType.UNLOCK_Theseus:
                return PersistentManager.GetTheseusUnlocked();
            case UnlockType.UNLOCK_Gilgamesh:
                return PersistentManager.GetGilgameshUnlocked();
            case UnlockType.UNLOCK_Chulainn:
                return PersistentManager.GetChulainnUnlocked();
            case UnlockType.UNLOCK_Ghat:
                return PersistentManager.GetGhatUnlocked();
            case UnlockType.UNLOCK_Midas:
                return PersistentManager.GetMidasUnlocked();
            case UnlockType.UNLOCK_Hanuman:
                return PersistentManager.GetHanumanUnlocked();


            // The four player variants share one branch and pass a_type itself as the key. This
            // flag is separate from the base character flag. For example, after
            // Unlock(UNLOCK_Gilgamesh) alone, UNLOCK_Gilgamesh reads true while
            // UNLOCK_GilgameshPlayer can still read false.
            case UnlockType.UNLOCK_GilgameshPlayer:
            case UnlockType.UNLOCK_ChulainnPlayer:
            case UnlockType.UNLOCK_GhatPlayer:
            case UnlockType.UNLOCK_MidasPlayer:
                return PersistentManager.GetPlayerUnlocked(a_type);
			// Each blessing unlock maps to the Aspect.AspectType member of the same name. These
			// are the same fifteen pairs that Unlock writes and GetUnlockTexture draws icons for.
			case UnlockType.UNLOCK_Kamoho:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Kamoho);
			case UnlockType.UNLOCK_Shamash:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Shamash);
			case UnlockType.UNLOCK_Hachiman:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Hachiman);
			case UnlockType.UNLOCK_Tiamat:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Tiamat);
			case UnlockType.UNLOCK_Raijin:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Raijin);
            case UnlockType.UNLOCK_Serket:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Serket);
			case UnlockType.UNLOCK_GranBwa:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_GranBwa);
			case UnlockType.UNLOCK_Hermes:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Hermes);
			case UnlockType.UNLOCK_Lyssa:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Lyssa);
			case UnlockType.UNLOCK_Kali:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Kali);
			case UnlockType.UNLOCK_Shiva:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Shiva);
			case UnlockType.UNLOCK_Balor:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Balor);
			case UnlockType.UNLOCK_Osiris:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Osiris);
			case UnlockType.UNLOCK_Lugh:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Lugh);
			case UnlockType.UNLOCK_Tlaloc:
                return PersistentManager.GetAspectUnlocked(Aspect.AspectType.ASPECT_Tlaloc);
			


			// The character spirits are stored under attachment types whose names differ from the
			// unlock names. Memnon maps to TheBrave, Theseus to TheHeadstrong, Gilgamesh to
			// TheIrreverent, Chulainn to TheManiac, Ghat to Brilliance, Midas to TheGreedy and
			// Hanuman to TheDivine. Unlock, GetUnlockString and GetUnlockTexture repeat these same
			// pairings.
			case UnlockType.UNLOCK_SpiritMemnon:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheBrave);
			case UnlockType.UNLOCK_SpiritTheseus:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheHeadstrong);
			case UnlockType.UNLOCK_SpiritGilgamesh:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheIrreverent);
			case UnlockType.UNLOCK_SpiritChulainn:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheManiac);
			case UnlockType.UNLOCK_SpiritGhat:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Brilliance);
			case UnlockType.UNLOCK_SpiritMidas:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheGreedy);
			case UnlockType.UNLOCK_SpiritHanuman:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheDivine);
			

			// The remaining spirits map to the attachment of the same name. They go through the
			// same GetSpiritUnlocked store as the character spirits, so both groups share one set
			// of attachment keys.
			case UnlockType.UNLOCK_Grunty:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Grunty);
			case UnlockType.UNLOCK_TheMaw:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheMaw);
			case UnlockType.UNLOCK_TheBurrower:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheBurrower);
			case UnlockType.UNLOCK_TheSisters:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheSisters);
			case UnlockType.UNLOCK_TheAutomaton:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheAutomaton);
			case UnlockType.UNLOCK_TheAlchemist:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheAlchemist);
			case UnlockType.UNLOCK_TheHermit:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheHermit);
			case UnlockType.UNLOCK_Humbaba:
                return PersistentManager.GetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Humbaba);

			// Weapon unlocks read the unique weapon types. UNLOCK_HandOfHumbaba maps to
			// TYPE_UniqueHand, and the others keep their name after the TYPE_Unique prefix.
			case UnlockType.UNLOCK_HandOfHumbaba:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueHand);
			case UnlockType.UNLOCK_CrystalMace:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueCrystalMace);
			case UnlockType.UNLOCK_AxeOfMightyHeroes:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueAxeOfMightyHeroes);
			case UnlockType.UNLOCK_TheTwig:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueTwig);
			case UnlockType.UNLOCK_TheMasher:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueMasher);
			case UnlockType.UNLOCK_TheLinkblade:
                return PersistentManager.GetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueLinkblade);

			// Spell unlocks read Spell.SpellType. UNLOCK_FirePillar maps to SPELL_Spawner, the one
			// spell whose unlock name and spell name differ.
			case UnlockType.UNLOCK_Bomb:
                return PersistentManager.GetSpellUnlocked(Spell.SpellType.SPELL_Bomb);	
			case UnlockType.UNLOCK_FirePillar:
                return PersistentManager.GetSpellUnlocked(Spell.SpellType.SPELL_Spawner);
			case UnlockType.UNLOCK_LivingSpit:
                return PersistentManager.GetSpellUnlocked(Spell.SpellType.SPELL_LivingSpit);
			case UnlockType.UNLOCK_Totgun:
                return PersistentManager.GetSpellUnlocked(Spell.SpellType.SPELL_Totgun);
			case UnlockType.UNLOCK_Turst:
                return PersistentManager.GetSpellUnlocked(Spell.SpellType.SPELL_Turst);
            // Reached by any member without a case above, and by any integer cast to UnlockType
            // that is not a declared member. For such an integer, ToString yields the number
            // itself, so the message shows a value such as 99 rather than a name.
            default:
                throw new System.Exception(a_type.ToString() + " has no unlock defined");
        }
    }

    /// <summary>
    /// Unlocks the unlock.
    /// </summary>
    /// <param name="a_type">A type.</param>
    public static void Unlock(this UnlockType a_type)
    {
        // Writes the flag that IsUnlocked reads for the same value, so a call here followed by
        // IsUnlocked returns whatever PersistentManager now reports for that key. Only the base
        // character cases can be reversed, through Lock. The other setters take just a key and
        // have no counterpart in this class to clear them.
        switch (a_type)
        {
            // The base character setters take a bool, so Unlock passes true and Lock passes false
            // to the same method.
            case UnlockType.UNLOCK_Memnon:
                PersistentManager.SetMemnonUnlocked(true);
                break;
            case UnlockType.UNLOCK_Theseus:
                PersistentManager.SetTheseusUnlocked(true);
                break;
            case UnlockType.UNLOCK_Gilgamesh:
                PersistentManager.SetGilgameshUnlocked(true);
                break;
            case UnlockType.UNLOCK_Chulainn:
                PersistentManager.SetChulainnUnlocked(true);
                break;
            case UnlockType.UNLOCK_Ghat:
                PersistentManager.SetGhatUnlocked(true);
                break;
            case UnlockType.UNLOCK_Midas:
                PersistentManager.SetMidasUnlocked(true);
                break;
            case UnlockType.UNLOCK_Hanuman:
                PersistentManager.SetHanumanUnlocked(true);
                break;


            // Unlocking a player variant first sets the base character flag, then records the
            // player flag. Afterwards both IsUnlocked(UNLOCK_Gilgamesh) and
            // IsUnlocked(UNLOCK_GilgameshPlayer) return true. The reverse does not happen:
            // unlocking the base character never touches the player flag.
            case UnlockType.UNLOCK_GilgameshPlayer:
                PersistentManager.SetGilgameshUnlocked(true);
                // The literal passed here equals a_type in this branch, so it is the same key
                // GetPlayerUnlocked(a_type) reads in IsUnlocked.
                PersistentManager.SetPlayerUnlocked(UnlockType.UNLOCK_GilgameshPlayer);
                break;
            // The Chulainn player variant follows the same two-step pattern: base flag first, then
            // the player flag keyed by UNLOCK_ChulainnPlayer.
            case UnlockType.UNLOCK_ChulainnPlayer:
                PersistentManager.SetChulainnUnlocked(true);
                PersistentManager.SetPlayerUnlocked(UnlockType.UNLOCK_ChulainnPlayer);
                break;
            case UnlockType.UNLOCK_GhatPlayer:
                PersistentManager.SetGhatUnlocked(true);
                PersistentManager.SetPlayerUnlocked(UnlockType.UNLOCK_GhatPlayer);
                break;
            // The Midas player variant follows the same pattern as the other three.
            case UnlockType.UNLOCK_MidasPlayer:
                PersistentManager.SetMidasUnlocked(true);
                PersistentManager.SetPlayerUnlocked(UnlockType.UNLOCK_MidasPlayer);
                break;


            // Aspect setters take only the AspectType. Each pairing must match the one IsUnlocked
            // reads through GetAspectUnlocked.
            case UnlockType.UNLOCK_Kamoho:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Kamoho);
                break;
            case UnlockType.UNLOCK_Shamash:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Shamash);
                break;
            case UnlockType.UNLOCK_Hachiman:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Hachiman);
                break;
            case UnlockType.UNLOCK_Tiamat:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Tiamat);
                break;
            case UnlockType.UNLOCK_Raijin:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Raijin);
                break;
            case UnlockType.UNLOCK_Serket:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Serket);
                break;
            case UnlockType.UNLOCK_GranBwa:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_GranBwa);
                break;
            case UnlockType.UNLOCK_Hermes:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Hermes);
                break;
            case UnlockType.UNLOCK_Lyssa:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Lyssa);
                break;
            case UnlockType.UNLOCK_Kali:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Kali);
                break;
            case UnlockType.UNLOCK_Shiva:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Shiva);
                break;
            case UnlockType.UNLOCK_Balor:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Balor);
                break;
            case UnlockType.UNLOCK_Osiris:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Osiris);
                break;
            case UnlockType.UNLOCK_Lugh:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Lugh);
                break;
            case UnlockType.UNLOCK_Tlaloc:
                PersistentManager.SetAspectUnlocked(Aspect.AspectType.ASPECT_Tlaloc);
                break;
            


            // These attachment pairings are identical to those in IsUnlocked, for example
            // SpiritGhat to ATTACHMENT_Brilliance. Changing one side without the other would write
            // one flag and read another.
            case UnlockType.UNLOCK_SpiritMemnon:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheBrave);
                break;
            case UnlockType.UNLOCK_SpiritTheseus:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheHeadstrong);
                break;
            case UnlockType.UNLOCK_SpiritGilgamesh:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheIrreverent);
                break;
            case UnlockType.UNLOCK_SpiritChulainn:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheManiac);
                break;
            case UnlockType.UNLOCK_SpiritGhat:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Brilliance);
                break;
            case UnlockType.UNLOCK_SpiritMidas:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheGreedy);
                break;
            case UnlockType.UNLOCK_SpiritHanuman:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheDivine);
                break;
            
            

            // Non-character spirits use the attachment of the same name, as in IsUnlocked.
            case UnlockType.UNLOCK_Grunty:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Grunty);
                break;
            case UnlockType.UNLOCK_TheMaw:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheMaw);
                break;
            case UnlockType.UNLOCK_TheBurrower:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheBurrower);
                break;
            case UnlockType.UNLOCK_TheSisters:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheSisters);
                break;
            case UnlockType.UNLOCK_TheAutomaton:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheAutomaton);
                break;
            case UnlockType.UNLOCK_TheAlchemist:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheAlchemist);
                break;
            case UnlockType.UNLOCK_TheHermit:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_TheHermit);
                break;
            case UnlockType.UNLOCK_Humbaba:
                PersistentManager.SetSpiritUnlocked(WeaponAttachment.AttachmentType.ATTACHMENT_Humbaba);
                break;

            // Weapon flags use the same unique weapon types that IsUnlocked reads, including
            // TYPE_UniqueHand for the Hand of Humbaba.
            case UnlockType.UNLOCK_HandOfHumbaba:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueHand);
                break;
            case UnlockType.UNLOCK_CrystalMace:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueCrystalMace);
                break;
            case UnlockType.UNLOCK_AxeOfMightyHeroes:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueAxeOfMightyHeroes);
                break;
            case UnlockType.UNLOCK_TheTwig:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueTwig);
                break;
            case UnlockType.UNLOCK_TheMasher:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueMasher);
                break;
            case UnlockType.UNLOCK_TheLinkblade:
                PersistentManager.SetWeaponUnlocked(Weapon.WeaponType.TYPE_UniqueLinkblade);
                break;

            case UnlockType.UNLOCK_Bomb:
                PersistentManager.SetSpellUnlocked(Spell.SpellType.SPELL_Bomb);	
                break;
            // FirePillar is written as SPELL_Spawner, matching the read in IsUnlocked.
            case UnlockType.UNLOCK_FirePillar:
                PersistentManager.SetSpellUnlocked(Spell.SpellType.SPELL_Spawner);
                break;
            case UnlockType.UNLOCK_LivingSpit:
                PersistentManager.SetSpellUnlocked(Spell.SpellType.SPELL_LivingSpit);
                break;
            case UnlockType.UNLOCK_Totgun:
                PersistentManager.SetSpellUnlocked(Spell.SpellType.SPELL_Totgun);
                break;
            case UnlockType.UNLOCK_Turst:
                PersistentManager.SetSpellUnlocked(Spell.SpellType.SPELL_Turst);
                break;
            // Only one case runs per call, so no flag is written before this throw.
            default:
                throw new System.Exception(a_type.ToString() + " has no unlock defined");
        }
    }


    /// <summary>
    /// Locks the unlock.
    /// </summary>
    /// <param name="a_type">A type.</param>
    public static void Lock(this UnlockType a_type)
    {
        // Only the seven base characters are handled. Any other value matches no case and, with no
        // default branch, returns without writing anything or throwing. Lock(UNLOCK_Gilgamesh)
        // clears the base flag but not the player flag set by Unlock(UNLOCK_GilgameshPlayer), so
        // IsUnlocked(UNLOCK_GilgameshPlayer) still returns true afterwards.
        switch (a_type)
        {
            case UnlockType.UNLOCK_Memnon:
                PersistentManager.SetMemnonUnlocked(false);
                break;
            case UnlockType.UNLOCK_Theseus:
                PersistentManager.SetTheseusUnlocked(false);
                break;
            case UnlockType.UNLOCK_Gilgamesh:
                PersistentManager.SetGilgameshUnlocked(false);
                break;
            case UnlockType.UNLOCK_Chulainn:
                PersistentManager.SetChulainnUnlocked(false);
                break;
            case UnlockType.UNLOCK_Ghat:
                PersistentManager.SetGhatUnlocked(false);
                break;
            case UnlockType.UNLOCK_Midas:
                PersistentManager.SetMidasUnlocked(false);
                break;
            case UnlockType.UNLOCK_Hanuman:
                PersistentManager.SetHanumanUnlocked(false);
                break;
        }

    }

    /// <summary>
    /// Returns the localized display name by passing a fixed English phrase to Localize.String. A
    /// player variant returns the same name as its base character, so this text alone does not tell
    /// them apart; GetUnlockDescriptionString gives them different texts.
    /// </summary>
    public static string GetUnlockString(this UnlockType a_type)
    {
        switch (a_type)
        {
            case UnlockType.UNLOCK_Memnon:
                return Localize.String("Memnon");
            case UnlockType.UNLOCK_Theseus:
                return Localize.String("Theseus");
            case UnlockType.UNLOCK_Gilgamesh:
            // The Gilgamesh, Chulainn, Ghat and Midas player variants fall through to their base
            // character's name.
            case UnlockType.UNLOCK_GilgameshPlayer:
                return Localize.String("Gilgamesh");
            case UnlockType.UNLOCK_Chulainn:
            case UnlockType.UNLOCK_ChulainnPlayer:
                return Localize.String("Chulainn");
            case UnlockType.UNLOCK_Ghat:
            case UnlockType.UNLOCK_GhatPlayer:
                return Localize.String("Ghat");
            case UnlockType.UNLOCK_Midas:
            case UnlockType.UNLOCK_MidasPlayer:
                return Localize.String("Midas");
            case UnlockType.UNLOCK_Hanuman:
                return Localize.String("Hanuman");
            // Every blessing is named "Blessing Of" plus the aspect name. These fifteen cases
            // match the fifteen aspect cases in IsUnlocked.
            case UnlockType.UNLOCK_Kamoho:
                return Localize.String("Blessing Of Kamoho");
            case UnlockType.UNLOCK_Shamash:
                return Localize.String("Blessing Of Shamash");
            case UnlockType.UNLOCK_Hachiman:
                return Localize.String("Blessing Of Hachiman");
            case UnlockType.UNLOCK_Tiamat:
                return Localize.String("Blessing Of Tiamat");
            case UnlockType.UNLOCK_Raijin:
                return Localize.String("Blessing Of Raijin");
            case UnlockType.UNLOCK_Serket:
                return Localize.String("Blessing Of Serket");
            case UnlockType.UNLOCK_GranBwa:
                return Localize.String("Blessing Of GranBwa");
            case UnlockType.UNLOCK_Hermes:
                return Localize.String("Blessing Of Hermes");
            case UnlockType.UNLOCK_Lyssa:
                return Localize.String("Blessing Of Lyssa");
            case UnlockType.UNLOCK_Kali:
                return Localize.String("Blessing Of Kali");
            case UnlockType.UNLOCK_Shiva:
                return Localize.String("Blessing Of Shiva");
            case UnlockType.UNLOCK_Balor:
                return Localize.String("Blessing Of Balor");
            case UnlockType.UNLOCK_Osiris:
                return Localize.String("Blessing Of Osiris");
            case UnlockType.UNLOCK_Lugh:
                return Localize.String("Blessing Of Lugh");
            case UnlockType.UNLOCK_Tlaloc:
                return Localize.String("Blessing Of Tlaloc");

            // Spirit names follow the attachment, not the character. For example,
            // UNLOCK_SpiritGhat becomes "Spirit Of Brilliance" (without "The"), matching
            // ATTACHMENT_Brilliance.
            case UnlockType.UNLOCK_SpiritMemnon:
                return Localize.String("Spirit Of The Brave");
            case UnlockType.UNLOCK_SpiritTheseus:
                return Localize.String("Spirit Of The Headstrong");
            case UnlockType.UNLOCK_SpiritGilgamesh:
                return Localize.String("Spirit Of The Irreverent");
            case UnlockType.UNLOCK_SpiritChulainn:
                return Localize.String("Spirit Of The Maniac");
            case UnlockType.UNLOCK_SpiritGhat:
                return Localize.String("Spirit Of Brilliance");
            case UnlockType.UNLOCK_SpiritMidas:
                return Localize.String("Spirit Of The Greedy");
            case UnlockType.UNLOCK_SpiritHanuman:
                return Localize.String("Spirit Of The Divine");

            // The non-character spirits are named after their attachment with a "Spirit Of"
            // prefix.
            case UnlockType.UNLOCK_Grunty:
                return Localize.String("Spirit Of Grunty");
            case UnlockType.UNLOCK_TheMaw:
                return Localize.String("Spirit Of The Maw");
            case UnlockType.UNLOCK_TheBurrower:
                return Localize.String("Spirit Of The Burrower");
            case UnlockType.UNLOCK_TheSisters:
                return Localize.String("Spirit Of The Sisters");
            case UnlockType.UNLOCK_TheAutomaton:
                return Localize.String("Spirit Of The Automaton");
            case UnlockType.UNLOCK_TheAlchemist:
                return Localize.String("Spirit Of The Alchemist");
            case UnlockType.UNLOCK_TheHermit:
                return Localize.String("Spirit Of The Hermit");
            case UnlockType.UNLOCK_Humbaba:
                return Localize.String("Spirit Of Humbaba");

            // Weapon names carry a leading "The". UNLOCK_HandOfHumbaba becomes "The Hand Of
            // Humbaba" even though it is stored as TYPE_UniqueHand.
            case UnlockType.UNLOCK_HandOfHumbaba:
                return Localize.String("The Hand Of Humbaba");
            case UnlockType.UNLOCK_CrystalMace:
                return Localize.String("The Crystal Mace");
            case UnlockType.UNLOCK_AxeOfMightyHeroes:
                return Localize.String("The Axe Of Mighty Heroes");
            case UnlockType.UNLOCK_TheTwig:
                return Localize.String("The Twig");
            case UnlockType.UNLOCK_TheMasher:
                return Localize.String("The Masher");
            case UnlockType.UNLOCK_TheLinkblade:
                return Localize.String("The Linkblade");

            // Spell display names differ from the enum names: Bomb shows as "Powder Kegs",
            // FirePillar as "Pillar Of Flame", Totgun as "Shakti Barrage" and Turst as "Shakti
            // Volley".
            case UnlockType.UNLOCK_Bomb:
                return Localize.String("Powder Kegs");		
            case UnlockType.UNLOCK_FirePillar:
                return Localize.String("Pillar Of Flame");
            case UnlockType.UNLOCK_LivingSpit:
                return Localize.String("Living Spit");
            case UnlockType.UNLOCK_Totgun:
                return Localize.String("Shakti Barrage");
            case UnlockType.UNLOCK_Turst:
                return Localize.String("Shakti Volley");
            // Any value without a name case throws here, including undeclared integers cast to
            // UnlockType.
            default:
                throw new System.Exception(a_type.ToString() + " has no unlock defined");
        }
    }

    /// <summary>
    /// Chooses the category label from the integer value of a_type, not from its name, so the
    /// result depends on the enum's numeric order. Inserting, removing or reordering members moves
    /// values between brackets, or into a gap where this method throws.
    /// </summary>
    public static string GetUnlockTypeString(this UnlockType a_type)
    {
        // The bounds are exclusive, so this bracket accepts 2 through 12. That is eleven values,
        // the same count as the seven base character cases plus the four player variant cases in
        // the other switches. For example, 12 passes 1 < 12 < 13 and gets "Character Unlocked:",
        // while 13 fails every test.
        if ((int)a_type > 1 && (int)a_type < 13)
        {
            return Localize.String("Character Unlocked:");
        }
        // This bracket accepts 15 through 29, fifteen values, the same count as the blessing cases
        // elsewhere.
        if ((int)a_type > 14 && (int)a_type < 30)
        {
            return Localize.String("Blessing Unlocked:");
        }
        // This bracket accepts 32 through 46, fifteen values, the same count as the seven
        // character spirit cases plus the eight other spirit cases.
        if ((int)a_type > 31 && (int)a_type < 47)
        {
            return Localize.String("Spirit Unlocked:");
        }
        // This bracket accepts 49 through 54, six values, the same count as the weapon cases.
        if ((int)a_type > 48 && (int)a_type < 55)
        {
            return Localize.String("Weapon Unlocked:");
        }
        // This bracket accepts 57 through 61, five values, the same count as the spell cases.
        if ((int)a_type > 56 && (int)a_type < 62)
        {
            return Localize.String("Spell Unlocked:");
        }
        // The brackets do not overlap, so the order of the tests does not change the result.
        // Values that reach this line are 0, 1, 13, 14, 30, 31, 47, 48, 55, 56, anything from 62
        // up, and any negative value.
        throw new System.Exception(a_type.ToString() + " is not defined in a type bracket");
    }

    /// <summary>
    /// Returns the localized condition text shown with an unlock. Some entries are plain phrases
    /// and others are templates filled by string.Format after translation.
    /// </summary>
    public static string GetUnlockDescriptionString(this UnlockType a_type)
    {
        switch (a_type)
        {
            // Base characters all share the "Overthrew ... Rule" wording.
            case UnlockType.UNLOCK_Memnon:
                return Localize.String("Overthrew Memnon's Rule");
            case UnlockType.UNLOCK_Theseus:
                return Localize.String("Overthrew Theseus's Rule");
            case UnlockType.UNLOCK_Gilgamesh:
                return Localize.String("Overthrew Gilgamesh's Rule");
            case UnlockType.UNLOCK_Chulainn:
                return Localize.String("Overthrew Chulainns's Rule");
            case UnlockType.UNLOCK_Ghat:
                return Localize.String("Overthrew Ghat's Rule");
            case UnlockType.UNLOCK_Midas:
                return Localize.String("Overthrew Midas's Rule");
            case UnlockType.UNLOCK_Hanuman:
                return Localize.String("Overthrew Hanuman's Rule");

            // The Gilgamesh player variant uses the same text as UNLOCK_SpiritGilgamesh further
            // down. The Chulainn variant adds the Late Winter clause.
            case UnlockType.UNLOCK_GilgameshPlayer:
                return Localize.String("Defeated Gilgamesh in Martial Combat");
            case UnlockType.UNLOCK_ChulainnPlayer:
                return Localize.String("Defeated Chulainn in Martial Combat and gained access to Late Winter");
            case UnlockType.UNLOCK_GhatPlayer:
                // Localize.String receives the template with its {0} placeholder, and the number
                // is inserted afterwards. The 5 is a literal here, so with the English template
                // the text reads "Equipped a total of 5 different spells". A translation must keep
                // {0}, or the number is dropped.
                return string.Format(Localize.String("Equipped a total of {0} different spells"), 5);
            case UnlockType.UNLOCK_MidasPlayer:
                // Built the same way as the Ghat entry, with the literal 3000 substituted into the
                // translated template's {0}.
                return string.Format(Localize.String("Collected a grand Total of {0} Influece"), 3000);


            // Every blessing shares one template but supplies its own count, by passing its own
            // UnlockType to UnlockManager.DefinitionCountToUnlock. Only one argument is given, so
            // a translated template with {1} or higher would make string.Format throw
            // FormatException, and one without {0} silently omits the count.
            case UnlockType.UNLOCK_Kamoho:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Kamoho));
            case UnlockType.UNLOCK_Shamash:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Shamash));
            case UnlockType.UNLOCK_Hachiman:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Hachiman));
            case UnlockType.UNLOCK_Tiamat:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Tiamat));
            case UnlockType.UNLOCK_Raijin:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Raijin));
            case UnlockType.UNLOCK_Serket:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Serket));
            case UnlockType.UNLOCK_GranBwa:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_GranBwa));
            case UnlockType.UNLOCK_Hermes:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Hermes));
            case UnlockType.UNLOCK_Lyssa:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Lyssa));
            case UnlockType.UNLOCK_Kali:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Kali));
            case UnlockType.UNLOCK_Shiva:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Shiva));
            case UnlockType.UNLOCK_Balor:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Balor));
            case UnlockType.UNLOCK_Osiris:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Osiris));
            case UnlockType.UNLOCK_Lugh:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Lugh));
            case UnlockType.UNLOCK_Tlaloc:
                return string.Format(Localize.String("Unlocked a total of {0} Blessing definitions"), UnlockManager.DefinitionCountToUnlock(UnlockType.UNLOCK_Tlaloc));
			
            // Character spirit texts name the character, not the attachment, even though
            // GetUnlockString names the attachment.
            case UnlockType.UNLOCK_SpiritMemnon:
                return Localize.String("Defeated Memnon in Martial Combat");
            case UnlockType.UNLOCK_SpiritTheseus:
                return Localize.String("Defeated Theseus in Martial Combat");
            case UnlockType.UNLOCK_SpiritGilgamesh:
                return Localize.String("Defeated Gilgamesh in Martial Combat");
            case UnlockType.UNLOCK_SpiritChulainn:
                return Localize.String("Defeated Chulainn in Martial Combat");
            case UnlockType.UNLOCK_SpiritGhat:
                return Localize.String("Defeated Ghat in Martial Combat");
            case UnlockType.UNLOCK_SpiritMidas:
                return Localize.String("Defeated Midas in Martial Combat");
            case UnlockType.UNLOCK_SpiritHanuman:
                return Localize.String("Defeated Hanuman in Martial Combat");

            // Grunty, The Maw and The Sisters name two seasons. The Burrower, The Automaton, The
            // Alchemist and The Hermit say "Both Versions" instead.
            case UnlockType.UNLOCK_Grunty:
                return Localize.String("Defeated Grunty in Spring and Summer");
            case UnlockType.UNLOCK_TheMaw:
                return Localize.String("Defeated The Maw in Spring and Summer");
            case UnlockType.UNLOCK_TheBurrower:
                return Localize.String("Defeated Both Versions Of The Burrower");
            case UnlockType.UNLOCK_TheSisters:
                return Localize.String("Defeated The Sisters in Summer and Fall");
            case UnlockType.UNLOCK_TheAutomaton:
                return Localize.String("Defeated Both Versions Of The Automaton");
            case UnlockType.UNLOCK_TheAlchemist:
                return Localize.String("Defeated Both Versions Of The Alchemist");
            case UnlockType.UNLOCK_TheHermit:
                return Localize.String("Defeated Both Versions Of The Hermit");
            case UnlockType.UNLOCK_Humbaba:
                return Localize.String("Defeated Humbaba");

            // The Hand of Humbaba shares its text with the UNLOCK_Humbaba spirit.
            case UnlockType.UNLOCK_HandOfHumbaba:
                return Localize.String("Defeated Humbaba");
            case UnlockType.UNLOCK_CrystalMace:
                return Localize.String("Defeated The Burrower");
            case UnlockType.UNLOCK_AxeOfMightyHeroes:
                return Localize.String("Ascended As Gilgamesh");
            case UnlockType.UNLOCK_TheTwig:
                return Localize.String("Defeated Grunty");
            case UnlockType.UNLOCK_TheMasher:
                return Localize.String("Defeated The Sisters");
            case UnlockType.UNLOCK_TheLinkblade:
                return Localize.String("Defeated The Hermit");

            // Spell conditions: Totgun and Turst both return "Ascended As Ghat", so they cannot be
            // told apart by this text.
            case UnlockType.UNLOCK_Bomb:
                return Localize.String("Defeated The Automaton");		
            case UnlockType.UNLOCK_FirePillar:
                return Localize.String("Defeated The Alchemist");
            case UnlockType.UNLOCK_LivingSpit:
                return Localize.String("Defeated The Maw");
            case UnlockType.UNLOCK_Totgun:
                return Localize.String("Ascended As Ghat");
            case UnlockType.UNLOCK_Turst:
                return Localize.String("Ascended As Ghat");

            // This message says "unlock description", which sets it apart from the other switches'
            // exceptions.
            default:
                throw new System.Exception(a_type.ToString() + " has no unlock description defined");
        }
    }

    /// <summary>
    /// Returns the unlocked icon by calling a static getter on the class tied to each unlock.
    /// Texture2D is the reason for the UnityEngine import. Nothing is stored here, so each call
    /// asks the getter again.
    /// </summary>
    public static Texture2D GetUnlockTexture(this UnlockType a_type)
    {
        switch (a_type)
        {
            case UnlockType.UNLOCK_Memnon:
                return Memnon.GetCharacterIcon();
            case UnlockType.UNLOCK_Theseus:
                return Theseus.GetCharacterIcon();
            case UnlockType.UNLOCK_Gilgamesh:
            // Player variants show their base character's icon, as they do in GetUnlockString.
            case UnlockType.UNLOCK_GilgameshPlayer:
                return Gilgamesh.GetCharacterIcon();
            case UnlockType.UNLOCK_Chulainn:
            case UnlockType.UNLOCK_ChulainnPlayer:
                return Chulainn.GetCharacterIcon();
            case UnlockType.UNLOCK_Ghat:
            case UnlockType.UNLOCK_GhatPlayer:
                return Ghat.GetCharacterIcon();
            case UnlockType.UNLOCK_Midas:
            case UnlockType.UNLOCK_MidasPlayer:
                return Midas.GetCharacterIcon();
            case UnlockType.UNLOCK_Hanuman:
                return Hanuman.GetCharacterIcon();
            // Each blessing's icon comes from its aspect class's GetAspectIcon, not from a GetIcon
            // method.
            case UnlockType.UNLOCK_Kamoho:
                return AspectOfKamoho.GetAspectIcon();
            case UnlockType.UNLOCK_Shamash:
                return AspectOfShamash.GetAspectIcon();
            case UnlockType.UNLOCK_Hachiman:
                return AspectOfHachiman.GetAspectIcon();
            case UnlockType.UNLOCK_Tiamat:
                return AspectOfTiamat.GetAspectIcon();
            case UnlockType.UNLOCK_Raijin:
                return AspectOfRaijin.GetAspectIcon();
            case UnlockType.UNLOCK_Serket:
                return AspectOfSerket.GetAspectIcon() ;
            case UnlockType.UNLOCK_GranBwa:
                return AspectOfGranBwa.GetAspectIcon();
            case UnlockType.UNLOCK_Hermes:
                return AspectOfHermes.GetAspectIcon();
            case UnlockType.UNLOCK_Lyssa:
                return AspectOfLyssa.GetAspectIcon();
            case UnlockType.UNLOCK_Kali:
                return AspectOfKali.GetAspectIcon();
            case UnlockType.UNLOCK_Shiva:
                return AspectOfShiva.GetAspectIcon();
            case UnlockType.UNLOCK_Balor:
                return AspectOfBalor.GetAspectIcon();
            case UnlockType.UNLOCK_Osiris:
                return AspectOfOsiris.GetAspectIcon();
            case UnlockType.UNLOCK_Lugh:
                return AspectOfLugh.GetAspectIcon();
            case UnlockType.UNLOCK_Tlaloc:
                return AspectOfTlaloc.GetAspectIcon();


            // The spirit icon classes follow the attachment names, with the same pairings
            // IsUnlocked uses, for example SpiritMemnon to OfTheBrave.
            case UnlockType.UNLOCK_SpiritMemnon:
                return OfTheBrave.GetIcon();
            case UnlockType.UNLOCK_SpiritTheseus:
                return OfTheHeadstrong.GetIcon();
            case UnlockType.UNLOCK_SpiritGilgamesh:
                return OfTheIrreverent.GetIcon();
            case UnlockType.UNLOCK_SpiritChulainn:
                return OfTheManiac.GetIcon();
            case UnlockType.UNLOCK_SpiritGhat:
                return OfBrilliance.GetIcon();
            case UnlockType.UNLOCK_SpiritMidas:
                return OfTheGreedy.GetIcon();
            case UnlockType.UNLOCK_SpiritHanuman:
                return OfTheDivine.GetIcon();
            
            

            // The other spirits use Of-prefixed classes named after the attachment.
            case UnlockType.UNLOCK_Grunty:
                return OfGrunty.GetIcon();
            case UnlockType.UNLOCK_TheMaw:
                return OfTheMaw.GetIcon();
            case UnlockType.UNLOCK_TheBurrower:
                return OfTheBurrower.GetIcon();
            case UnlockType.UNLOCK_TheSisters:
                return OfTheSisters.GetIcon();
            case UnlockType.UNLOCK_TheAutomaton:
                return OfTheAutomaton.GetIcon();
            case UnlockType.UNLOCK_TheAlchemist:
                return OfTheAlchemist.GetIcon();
            case UnlockType.UNLOCK_TheHermit:
                return OfTheHermit.GetIcon();
            case UnlockType.UNLOCK_Humbaba:
                return OfHumbaba.GetIcon();

            // Two weapon classes differ from their unlock names: TheMasher uses Masher and
            // TheLinkblade uses MasterSword.
            case UnlockType.UNLOCK_HandOfHumbaba:
                return HandOfHumbaba.GetIcon();
            case UnlockType.UNLOCK_CrystalMace:
                return CrystalMace.GetIcon();
            case UnlockType.UNLOCK_AxeOfMightyHeroes:
                return AxeOfMightyHeroes.GetIcon();
            case UnlockType.UNLOCK_TheTwig:
                return TheTwig.GetIcon();
            case UnlockType.UNLOCK_TheMasher:
                return Masher.GetIcon();
            case UnlockType.UNLOCK_TheLinkblade:
                return MasterSword.GetIcon();

            // FirePillar's icon comes from Spell_Spawner, consistent with its SPELL_Spawner save
            // key.
            case UnlockType.UNLOCK_Bomb:
                return Spell_Bomb.GetIcon();		
            case UnlockType.UNLOCK_FirePillar:
                return Spell_Spawner.GetIcon();
            case UnlockType.UNLOCK_LivingSpit:
                return Spell_LivingSpit.GetIcon();
            case UnlockType.UNLOCK_Totgun:
                return Spell_Totgun.GetIcon();
            case UnlockType.UNLOCK_Turst:
                return Spell_Turst.GetIcon();
            // Any value without an icon case throws, as in the other switches.
            default:
                throw new System.Exception(a_type.ToString() + " has no unlock defined");
        }


    }

    /// <summary>
    /// A locked icon exists only for the seven base characters. Every other value throws here,
    /// including the player variants that GetUnlockTexture accepts. A caller therefore has to limit
    /// this to base characters; GetUnlockTypeString cannot do that, because it labels player
    /// variants as characters too.
    /// </summary>
    public static Texture2D GetLockTexture(this UnlockType a_type)
    {
		switch (a_type)
        {
            case UnlockType.UNLOCK_Memnon:
                return Memnon.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Theseus:
                return Theseus.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Gilgamesh:
                return Gilgamesh.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Chulainn:
                return Chulainn.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Ghat:
                return Ghat.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Midas:
                return Midas.GetLockedCharacterIcon();
            case UnlockType.UNLOCK_Hanuman:
                return Hanuman.GetLockedCharacterIcon();
            // Unlike Lock, which silently ignores values it does not handle, this throws for any
            // value that is not a base character.
            default:
                throw new System.Exception(a_type.ToString() + " has no lock defined");
        }
    }
}
