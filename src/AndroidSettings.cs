using UnityEngine;
using UnityEditor;


/// <summary>
/// Empty settings holder for the Android build.
/// </summary>
public class AndroidSettings{

}
