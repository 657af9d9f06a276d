/// <summary>
/// A flying enemy: it has no feet on the ground and moves straight through the air.
/// </summary>
public class MamaFly : Enemy
{
}
