using UnityEngine;
using UnityEditor;
using UnityEditor.iOS.Xcode;

/// <summary>
/// Empty settings holder for the iOS build; it references the Xcode editor API.
/// </summary>
public class IOSSettings {

	
}
