using UnityEngine;

public class CustomerHandler : MonoBehaviour
{
    public static CustomerHandler instance;

    // When the level's clock started; moved on by the time an onboarding step held it still.
    public float startTime;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        startTime = Time.time;
    }
}
