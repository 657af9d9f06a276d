/// <summary>
/// Spell that only tags itself as Spell_Tiamat after the base Awake.
/// </summary>
public class Spell_Tiamat : Spell
{
	protected override void Awake()
	{
		base.Awake();

		m_spellType = Spell.SpellType.Spell_Tiamat;
	}

}
