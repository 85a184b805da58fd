/*
 * Runs the party bus truck's animation steps on the linked CoinToGemConverter's objects.
 * DisableTruckAndNPC plays the departure sounds, swaps the truck for the trip object and hides the
 * NPC three seconds later. EnableTruckAndNPC plays the arrival sounds and sets up the claim state.
 */
using UnityEngine;
using ArabicSupport;

public class AnimationEventsDoubleDecker : MonoBehaviour {

	public CoinToGemConverter coinToGemConverter;

	private void DisableTruckAndNPC() {
		SoundManager.instance.PlaySFX (SoundState.SFX_BOARD_FALLS);
		SoundManager.instance.PlaySFX (SoundState.SFX_BUS_DRIVES_AWAY);
		SoundManager.instance.PlayBGSound (SoundState.PARTY_BUS_SEA_AMBIENCE);
		coinToGemConverter.doubleDeckerTruckObject.SetActive (false);
		coinToGemConverter.doubleDeckerTripObject.SetActive(true);
		coinToGemConverter.doubleDeckerTruckAnimator.enabled = false;
		// Invoke calls DisableNPC by name, so renaming that method stops the delayed hide without
		// any compile error.
		Invoke ("DisableNPC", 3f);
	}

	public void EnableTruckAndNPC() {
		SoundManager.instance.PlaySFX (SoundState.SFX_BUS_STOP);
		SoundManager.instance.PlayBGSound (SoundState.BG_PARTY_SOUND);
		// Persisting this flag makes OpenConvertedPage skip the entry animation next time and
		// build this same claim state directly.
		CoinToGemConverter.SeenAnimationOnClaim = true;
		coinToGemConverter.doubDeckerNPCCharacter.SetActive (true);
		coinToGemConverter.doubleDeckerTripObject.SetActive(false);
		coinToGemConverter.doubDeckerNPCCharacter.SetActive (true);
		if(Global.oldLanguageSelected=="Arabic")
		{
			coinToGemConverter.npcCalloutTextReference.text = ArabicFixer.Fix(Localization.Get (coinToGemConverter.npcCalloutTextAtClaim), false, false);
			// The text goes through ArabicFixer.Fix, and only a MiddleLeft alignment is flipped to
			// MiddleRight; any other alignment is kept.
			if(coinToGemConverter.npcCalloutTextReference.alignment == TextAnchor.MiddleLeft )
			{
				coinToGemConverter.npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			coinToGemConverter.npcCalloutTextReference.text = Localization.Get(coinToGemConverter.npcCalloutTextAtClaim);
		}
		coinToGemConverter.claimButton.SetActive (true);
		coinToGemConverter.doubleDeckerTruckAnimator.enabled = false;
	}

	private void DisableNPC(){
		coinToGemConverter.doubDeckerNPCCharacter.SetActive (false);
	}
}
