/*
 * Publishes the most recently awakened manager statically and switches the dust bin collider's
 * enabled flag on request.
 */
using UnityEngine;

public partial class WaffleKitchenManager : MonoBehaviour {
	public static WaffleKitchenManager instance;
	public BoxCollider dustBinCollider;

	void Awake() { instance = this; }
	public void EnableDustBinCollider() { dustBinCollider.enabled = true; }
	public void DisableDustBinCollider() { dustBinCollider.enabled = false; }
}
