using UnityEngine;

/// <summary>
/// Empty settings holder for the iOS build.
/// </summary>
public class IOSSettings {

	
}
