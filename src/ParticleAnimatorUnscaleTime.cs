using UnityEngine;

// Enabled only while the game is paused, for particles that go on moving at timeScale 0.
public class ParticleAnimatorUnscaleTime : MonoBehaviour
{
}
