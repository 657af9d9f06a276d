/// <summary>
/// A grunt that casts its spell from afar.
/// </summary>
public class GruntMage : Enemy
{
}
