/*
 * Holds an ID plus empty and unlocked flags for a storage slot, and on Start caches the
 * SpriteRenderer from its first child, overwriting any value set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorageDetails : MonoBehaviour {

    public int ID;
    public SpriteRenderer spriteRenderer;

    private bool isEmpty;
    private bool isUnlocked;


    private void Start()
    {
        
        spriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    public bool IsEmpty
    {
        get { return this.isEmpty; }
        set { this.isEmpty = value; }
    }

    public bool IsUnlocked
    {
        get { return this.isUnlocked; }
        set { this.isUnlocked = value; }
    }

}
