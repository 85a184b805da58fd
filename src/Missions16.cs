/// <summary>
/// An empty serializable class that declares no fields at all.
/// </summary>
[System.Serializable]
public class Missions16
{
}
