/// <summary>
/// The common foot soldier, with a swing or a shield.
/// </summary>
public class Grunt : Enemy
{
}
