/// <summary>
/// A bigger suicide grunt with a bigger blast.
/// </summary>
public class MegaSuicideGrunt : SuicideGrunt
{
}
