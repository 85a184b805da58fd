/*
 * Spins a wheel object to a chosen sector. TurnWheel sets a target five full turns plus the
 * sector's angle, and Update eases the rotation over four seconds before asking the slot machine
 * for its reward. The sector comes from the static indexAngle, which is read again one second into
 * the spin.
 */
using UnityEngine;
using System.Collections.Generic;

public class FortuneWheelManager : MonoBehaviour
{
    /// <summary>
    /// 28 sectors spaced 360/28 ≈ 12.857 degrees apart, starting at 0.
    /// </summary>
    private static readonly float[] _sectorsAngles = new float[] { 0, 12.857142f, 25.714285f, 38.57143f, 51.42857f, 64.28571f, 77.14286f, 90, 102.85714f, 115.71429f, 128.57143f, 141.42857f, 154.28572f, 167.14285f, 180,
        192.85715f, 205.71428f, 218.57143f, 231.42857f, 244.28572f, 257.14285f, 270, 282.85715f, 295.7143f, 308.57144f, 321.42856f, 334.2857f, 347.14285f };

	/// <summary>
	/// One-based sector number; the default of 20 reads _sectorsAngles[19], which is 244.28572.
	/// </summary>
	public static int indexAngle = 20;
	public List<int> indexes = new List<int>();
    private int fullCircles = 5;
    private float _finalAngle;
    private float _startAngle;
    private bool _isStarted;
    private float _currentLerpRotationTime;
    public GameObject Circle;
    public SlotMachine slotMachine;
    public RandomRewardPosition randomrewardPosition;
    private float randomFinalAngle;


    public void TurnWheel()
    {
		_currentLerpRotationTime = 0f;
		Invoke ("Invoking", 1f);

        randomFinalAngle = _sectorsAngles[indexAngle-1];
		// For sector 20 this gives -(1800 + 244.28572) = -2044.28572.
		_finalAngle = -(fullCircles * 360 + randomFinalAngle);
		_isStarted = true;
    }

    void Update()
    {
        if (!_isStarted)
            return;

        float reachTime = 4f;

        _currentLerpRotationTime += Time.deltaTime;
        if (_currentLerpRotationTime > reachTime || Circle.transform.eulerAngles.z == _finalAngle)
        {
            // Clamping to reachTime makes t equal 1 below, so the wheel lands exactly on the
            // target, and GiveReward runs once because _isStarted is now false.
            _currentLerpRotationTime = reachTime;
            _isStarted = false;
            // C#'s % keeps the sign, so -2044.28572 becomes -244.28572, the same visual angle, and
            // the next spin starts from there.
            _startAngle = _finalAngle % 360;
			slotMachine.GiveReward ();
			SoundManager.instance.StopWheelSpin ();
        }

        float t = _currentLerpRotationTime / reachTime;
        // Smootherstep, 6t^5 - 15t^4 + 10t^3, starts and ends at zero speed; t = 0.5 maps to 0.5.
        t = t * t * t * (t * (6f * t - 15f) + 10f);

        float angle = Mathf.Lerp(_startAngle, _finalAngle, t);
        Circle.transform.eulerAngles = new Vector3(0, 0, angle);

    }                          

	/// <summary>
	/// Runs one second after TurnWheel. After the gift placement and probability calls, it
	/// recomputes the target from indexAngle, so a value they set takes effect while the wheel is
	/// already turning.
	/// </summary>
	public void Invoking(){
		randomrewardPosition.FindRandomPositionForGiftPlacment ();
		slotMachine.SetProbability ();

        randomFinalAngle = _sectorsAngles[indexAngle - 1];
        _finalAngle = -(fullCircles * 360 + randomFinalAngle);
    }
}
