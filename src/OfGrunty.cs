/*
 * Weapon attachment, used as a suffix, that reacts to its holder being damaged. A positive hit has
 * a 40% chance to spawn one of two grunt prefabs from Resources at the holder, with a poof
 * particle and two sounds. The new grunt joins the holder's faction and shows as an ally on the
 * minimap. The icon is cached in a static shared by instances and GetIcon.
 */
using UnityEngine;

public class OfGrunty : WeaponAttachment
{
    private const float CHANCE_TO_SPAWN = 0.4f;

    private static Texture2D s_spiritIcon;

    public OfGrunty()
    {
        m_type = AttachmentType.ATTACHMENT_Grunty;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_outerColor = new Color(0.35f, 0.0f, (102.0f / 255.0f), 1.0f);

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_grunty");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Grunty's ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Grunty");
    }

    public override string GetDescription()
    {
        return Localize.String("Chance to summon a Grunt follower when taking damage");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Summon Followers when hit");
    }

    public static Texture2D GetIcon()
    {
        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_grunty");
        }
        return s_spiritIcon;
    }

    public override void OnDamaged(Character a_character, int a_damageAmount, Vector3 a_position)
    {
        // Zero or negative damage never spawns. The float Random.Range includes both ends, so a
        // roll of exactly 0.4 still spawns.
        if (a_character != null && a_damageAmount > 0 && Random.Range(0.0f, 1.0f) <= CHANCE_TO_SPAWN)
        {
            Vector3 _pos = Vector3.zero;
            if(a_character is Player)
            {
                // Players summon at their left hand; every other character at its transform
                // position.
                _pos = (a_character as Player).m_leftHand.position;
            }
            else
            {
                _pos = a_character.transform.position;
            }

            string _path = string.Empty;
            // Integer Random.Range excludes the upper bound, so it returns 0 or 1 and each prefab
            // is picked about half the time.
            if (Random.Range(0, 2) == 0)
            {
                _path = "Characters/Enemies/ShieldGruntMageTiamat";
            }
            else
            {
                _path = "Characters/Enemies/ShieldGruntTiamat";
            }

            ParticleManager.SpawnEnemyPoofParticle(_pos);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossSnailBirth);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GruntHurt, 0.12f);

            Enemy _grunt = (Object.Instantiate(Resources.Load<GameObject>(_path), _pos, Quaternion.identity) as GameObject).GetComponent<Enemy>();
            // Difficulty is fixed at 8 regardless of the holder.
            _grunt.DifficultyLevel = 8;

            // Copying the holder's faction makes the grunt fight on its side.
            _grunt.Faction = a_character.Faction;
            _grunt.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
        }
    }
}
