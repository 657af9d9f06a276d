/// <summary>
/// A fast, hard-hitting hunter.
/// </summary>
public class Stalker : Enemy
{
}
