/*
 * Implements a hailstorm breath. The constructor loads the storm prefab once into a static. On use
 * it instantiates the storm above the user and initializes it with the user, a 15-second lifetime,
 * 25 damage and a 24 by 14 by 2 size.
 */
using UnityEngine;
public class BreathOfTlaloc : Breath {

  private const int STORM_DAMAGE = 25;
  private const float STORM_LIFETIME = 15.0f;
  /// <summary>
  /// It is readonly rather than const because a Vector3 cannot be a compile-time constant.
  /// </summary>
  private readonly Vector3 STORM_SIZE = new Vector3(24f, 14f, 2f);
  private static Texture2D s_icon = null;
  private static GameObject s_storm = null;

  public BreathOfTlaloc()
  {
    m_type = BreathType.BREATH_Tlaloc;
    if (s_storm == null)
    {
      s_storm = Resources.Load("AspectObjects/TlalocWeaponRain") as GameObject;
    }
  }

  public override string GetDescription()
  {
    return Localize.String(string.Format("Surround Yourself With a Large, Damaging Hailstorm For {0} Seconds", STORM_LIFETIME));
  }

  public override void UseItem(Character a_character)
  {
    if (a_character != null)
    {
      // The spawn point is raised by half the storm height, 0.5 × 14 = 7 units above the
      // character's position.
      TlalocWeaponRain _rain = (Object.Instantiate(s_storm,
        a_character.transform.position + (Vector3.up * (0.5f * STORM_SIZE.y)), Quaternion.identity) as GameObject).GetComponent<TlalocWeaponRain>();
      _rain.Initialize(a_character, STORM_LIFETIME, STORM_DAMAGE, STORM_SIZE);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Hailstorm!");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathTlalocIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathTlalocIcon") as Texture2D;
    }
    return s_icon;
  }
}
