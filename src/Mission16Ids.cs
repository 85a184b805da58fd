/// <summary>
/// An empty enum of mission ids; it declares no constants at all.
/// </summary>
public enum Mission16Ids
{
}
