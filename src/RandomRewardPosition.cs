using UnityEngine;

public class RandomRewardPosition : MonoBehaviour
{
	const int sectorCount = 28;

	// Turns about the wheel's centre, so a rotation of a sector's angle puts the gift on that sector.
	public Transform gift;
	// 1-based, counted like FortuneWheelManager.indexAngle.
	public int giftSector = 1;

	public void FindRandomPositionForGiftPlacment ()
	{
		giftSector = Random.Range (1, sectorCount + 1);
		gift.localEulerAngles = new Vector3 (0, 0, (giftSector - 1) * 360f / sectorCount);
	}
}
