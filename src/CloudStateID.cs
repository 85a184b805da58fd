/// <summary>
/// A single state, CLOUD_IN, with the value 0.
/// </summary>
public enum CloudStateID
{
    CLOUD_IN
}
