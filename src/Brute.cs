/// <summary>
/// A big, slow enemy that throws what it carries.
/// </summary>
public class Brute : Enemy
{
}
