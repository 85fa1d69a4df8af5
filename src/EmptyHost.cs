/// <summary>
/// Declares no members, so instances carry no state or behavior.
/// </summary>
public sealed class EmptyHost
{
}
