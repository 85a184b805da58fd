using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Each FixedUpdate tick does four things in order. It turns the collectable toward targetPos. It
/// sets the velocity along transform.up to speed, or to speed times 3 once the collectable is at
/// least 2 units from originalPos, so speed 4 gives 4 and then 12 units per second. It recomputes
/// the scale. It grows the turn gain until it reaches 150. Reward code runs once for each instance
/// whose isLastCoinAdded is true, so setting that flag on several instances grants the reward
/// several times.
/// </summary>
public class MoveCollectable : MonoBehaviour 
{
    // The final destination where these collectables will land.
    public Vector3 targetPos;
    // Original position of collectables.
    public Vector3 originalPos;
    //The final scale of coins
    Vector3 targetScale;
    /// <summary>
    /// Captured in Awake. Each FixedUpdate step computes the scale afresh as
    /// Vector3.MoveTowards(targetScale, originalScale, speed / 2 × Time.unscaledTime). It therefore
    /// starts from the fixed 0.35, 0.35, 0.45 every time and depends only on speed and time since
    /// startup, not on the previous scale. With speed 0 the scale stays at targetScale. With speed
    /// 4 and unscaledTime 10 the step is 20, so any gap smaller than 20 lands exactly on
    /// originalScale.
    /// </summary>
    Vector3 originalScale;
    //This variable specifies achievement reward can be 
    public int achievementId = -1;
    //Animation delay of Coins
    public float animDelay;
    //Speed of this collectable movement.
    public float speed = 0f;
    // Ref, to Rigidbody to calculate force.
    private Rigidbody2D rigidbody;
    //Lerp time
    float lerpTime;
    //checks to see if its last coin animation
    public bool isLastCoinAdded;
    // checks to see if its the first coin animation
    public bool isFirstCoinAdded;
    // checks to see if its XP
    public bool isXP;
    //How much coins are added from Player reward
    public int coinsAdded;
    //How much gold are added from Player reward
    public int goldsAdded;
    //Last Turn value while in flight.
    float lastTurn = 0f;
    //Turn value to direct towards Target directions.
    float turn = 2.5f;
    // Enable Or disable FixedUpdate
    bool enableFixedUpdate;
    // Enable or Disable Coroutine
    bool enableCoroutine;
    // Refrence to the particle Animator
    public ParticleAnimatorUnscaleTime[] particleAnimatorUnscaleTime;
    // Reference to the particlesystem Renderer Name
    public ParticleSystemRenderer[] particleSystemRenderer;
    // Mission reference to see which mission it came from
    public int missionSetID = -1;
    //Mission quest Id 
    public int missionID = -1;
    
    /// <summary>
    /// Index into CustomQuestManager.currentQuest, AchievementsState.currentQuestRewardAmount and
    /// Global.isQuestClaimed; -1 skips quest handling. Only the FixedUpdate arrival code reads it,
    /// so a collectable moved by the coroutine never credits a quest.
    /// </summary>
    public int questId = -1;
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake () 
    {
        //Get the original collectable's position
        originalPos = transform.position;
        //Get the original object's scale
        originalScale = transform.localScale;
        //Set target scale as 0.35
        targetScale = new Vector3 (0.35f, 0.35f, 0.45f);
        //Reset the coins previously added 
        coinsAdded = 0;
        //Reset the golds previously added
        goldsAdded = 0;
        //Store the reference of RigidBody to calculate physics force
        rigidbody = GetComponent<Rigidbody2D>();
        // Check's to see what's the current state of the game
        if(MenuSystem.instance.CurrentStateID.Equals(StateID.SlotMachineState))
        {
            // Sets the renderer name of the particlesystem 
            for (int i = 0; i < particleSystemRenderer.Length; i++)
            {
                // Sets the particlesystem renderer name to fortunewheel
                particleSystemRenderer[i].sortingLayerName = "Fortune Wheel";
                //Sets the orderlayer name of the particlesystem
                particleSystemRenderer[i].sortingOrder = 7;
            }
        }
        else
        {
            // Sets the renderer name of the particlesystem 
            for (int i = 0; i < particleSystemRenderer.Length; i++)
            {
                // Sets the particlesystem renderer name to CollectibleLayer
                particleSystemRenderer[i].sortingLayerName = "CollectibleLayer";
                //Sets the orderlayer name of the particlesystem
                particleSystemRenderer[i].sortingOrder = 5;
            }
        }
        //Check's to see if the game is in Pause
        if (Time.timeScale < 1.0f && MenuSystem.instance.CurrentStateID != StateID.InGameState && MenuSystem.instance.CurrentStateID != StateID.PauseMenuState)
        {
            // Enables every ParticleAnimatorUnscaleTime component for coroutine mode; the other
            // branch disables them all, so only one of the two modes has them on. An empty array
            // skips the loop, but a null array, or a null particleSystemRenderer array above,
            // would throw in Awake before the mode flags are set.
            for (int i = 0; i < particleAnimatorUnscaleTime.Length; i++)
            {
                // Enable the ParticleAnimatorUnscaleTime component when the game is Paused.
                particleAnimatorUnscaleTime[i].enabled = true;
            }
            //Disable the physics when the game is in pause
            rigidbody.isKinematic = true;
            //Set the speed value to 5.
            speed = 5f;
            //Enable the Coroutine
            enableCoroutine = true;
            //Disable the fixedUpdate method
            enableFixedUpdate = false;
            //Start the coroutine
            StartCoroutine(CoinMovement());
        }
        else
        {
            // Physics mode: the components are switched off and the body is made non-kinematic so
            // that the velocity assigned in FixedUpdate moves it. enableCoroutine is cleared and
            // enableFixedUpdate set, and CoinMovement is never started from this branch.
            for (int i = 0; i < particleAnimatorUnscaleTime.Length; i++)
            {
                //ParticleAnimatorUnscaleTime component is disabled when the game is in normal mode.
                particleAnimatorUnscaleTime[i].enabled = false;
            }
            //Enable physics.
            rigidbody.isKinematic = false;
            // Disable coroutine.
            enableCoroutine = false;
            //Enable fixedupdate method.
            enableFixedUpdate = true;
        }
    }
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start () 
    {

    }
    /// <summary>
    /// method to enable fixed and diable coroutine
    /// </summary>
    void EnableMovement()
    {
        //Disable Coroutine.
        enableCoroutine = false;
        //Enable fixed update
        enableFixedUpdate = true;
    }
	/// <summary>
    /// FixedUpdate this instance.
    /// </summary>
    void FixedUpdate () 
    {
        //Check's to see if fixed update is enabled.
        if(enableFixedUpdate){
            //Calculate the rotation towards the target object using Slerp.
            Quaternion rotation = Quaternion.LookRotation(transform.position - targetPos, Vector3.forward);
            // LookRotation is given the vector from targetPos to the collectable, with world
            // forward as the up hint. Clearing the quaternion's x and y parts leaves only its z
            // and w parts, so the collectable turns about the z axis. Because velocity is later
            // applied along transform.up, that turn decides the direction of travel.
            rotation.x = 0.0f;
            rotation.y = 0.0f;
            // Quaternion.Slerp clamps t to the range 0 to 1, and t here is Time.unscaledTime ×
            // turn × 5, with unscaledTime counted from startup. At 0.2 s with turn 2.5, t is
            // already 2.5, so the rotation is set straight to the target rather than eased. turn
            // starts at 2.5 and, while below 150, grows by lastTurn, which itself grows by
            // unscaledTime squared × 100 each step. At unscaledTime 1 the steps give turn 102.5
            // and then 302.5, after which growth stops.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.unscaledTime * turn * 5.0f);
            //Calculate and mov towards the target.
            //Move faster once it's away from its original position
            if(Vector3.Distance(originalPos, this.transform.position) >= 2.0f)
                rigidbody.velocity = transform.up * speed * 3f;
            else
                rigidbody.velocity = transform.up * speed;
            // Calculate and scale to target position and scale.
            transform.localScale = Vector3.MoveTowards(targetScale, originalScale, (speed / 2f) * Time.unscaledTime);
            // Check's to see if trun value is less than 150.
            if (turn < 150.0f)
            {
                //Calucalate each turn increment.
                lastTurn += Time.unscaledTime * Time.unscaledTime * 100.0f;
                //Calculate new turn value.
                turn += lastTurn;
            }
            //Check's to see if it already reached to the target.
            if(Vector2.Distance(transform.position, targetPos) < 0.75f)
                {   
                    //Check's to see if first coin was added
                    if(isFirstCoinAdded)
                    {
                        //Check's to see if it's not menu hud animation
                        if(!GenerateCollectableCoins.instance.isMenuHUD)
                            //Coin hud animation is enabled
                            GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool ("CoinAnim", true);
                        else 
                        {
                            //Check's to see if its XP
                            if(isXP)
                                //Enable animation in XP hud
                                GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", true);
                            else
                            {
                                // Menu HUD, first arrival of a non-XP collectable. With isInApp
                                // set, the gold and coin animators are each switched only by their
                                // own flag, so either, both or neither start. Otherwise the coin
                                // animator always starts, and gold joins it when isGoldHUDAnim is
                                // set.
                                if(InAppPurchaseScript.instance.isInApp)
                                {
                                    // InAppPurchaseScript.instance is dereferenced on every non-XP
                                    // first arrival in the menu HUD, including the non-purchase
                                    // branch, so that instance must exist whenever such a
                                    // collectable arrives.
                                    if(InAppPurchaseScript.instance.isGoldHUDAnim)
                                    GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
                                    // If CoinHUDAnim is true
                                    if(InAppPurchaseScript.instance.isCoinHUDAnim)
                                    GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
                                }
                                else
                                {
                                //Enable animation in coin hud
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool ("CoinAnim", true);
                                    // If GoldHUDANim is true
                                    if(InAppPurchaseScript.instance.isGoldHUDAnim)
                                    GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
                                }
                            }
                        }
                    }
                    //Check's to see if last coin is added.
                    if(isLastCoinAdded)
                    {
                        // A last arrival in the in-game HUD only stops the coin animation and
                        // credits nothing. The isXP treasury refresh after this block still runs,
                        // and the collectable is still destroyed.
                        if(!GenerateCollectableCoins.instance.isMenuHUD)
                            GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool ("CoinAnim", false);
                        else 
                        {
                            // Menu HUD with isXP: the XP animator is stopped, then achievement and
                            // mission xp values are added. The achievement and mission grants are
                            // independent checks, so an instance with both ids set adds both
                            // amounts before the level-up check.
                            if(isXP)
                            {
                                // The first-arrival block above runs before this one in the same
                                // step. If one instance carries both isFirstCoinAdded and
                                // isLastCoinAdded, XPAnim is set true and then false at once,
                                // ending false.
                                GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", false);
                                // If it's an achievement reward.
                                if(achievementId > -1)
                                {
                                    //Add the PX from the Custom Achievement manager.
                                    PlayerExperience.PX = PlayerExperience.PX + CustomAchievementsManager.customAchievements[achievementId].xp;
                                    //Add the XP from the Custom Achievement manager.
                                    Global.totalXPEarned = Global.totalXPEarned + CustomAchievementsManager.customAchievements[achievementId].xp;
                                    //Calculate the new player experience.
                                    PlayerExperience.CalculatePlayerExperience();
                                }
                                // Both ids must be non-negative. missionSetID picks the table, and
                                // missionID must be a valid index into that table, or the lookup
                                // throws and the step ends before Destroy is reached.
                                if(missionID > -1 && missionSetID > -1)
                                {
                                    // Set index n reads MissionSystemManager.missionSet(n+1), so 0
                                    // maps to missionSet1 and 13 to missionSet14. Each case adds
                                    // the entry's xp to PlayerExperience.PX and
                                    // Global.totalXPEarned, then calls
                                    // PlayerExperience.CalculatePlayerExperience. Only the table
                                    // differs between cases.
                                    switch(missionSetID)
                                    {
                                        // Example: with missionSet1[missionID].xp of 50 and PX at
                                        // 100, PX becomes 150 and totalXPEarned rises by 50 before
                                        // the recalculation runs.
                                        case 0:
                                            // Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet1[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet1[missionID].xp;
                                            // Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        // missionSetID 1 with missionID 0 reads missionSet2[0]; if
                                        // missionSet2 has no entries, index 0 is out of range and
                                        // the read throws.
                                        case 1:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet2[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet2[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                         // Set 2 reads missionSet3. If missionSet3[missionID].xp
                                         // were 40 with PX at 960, PX would become 1000 before
                                         // CalculatePlayerExperience.
                                         case 2:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet3[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet3[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 3:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet4[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet4[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 4:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet5[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet5[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        // Set 5 reads missionSet6; the PX addition comes first, so
                                        // CalculatePlayerExperience always sees the updated PX.
                                        case 5:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet6[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet6[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 6:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet7[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet7[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                       case 7:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet8[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet8[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 8:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet9[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet9[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        // Set 9 reads missionSet10; from this case on the table
                                        // number is two digits, still one more than the case
                                        // label.
                                        case 9:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet10[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet10[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 10:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet11[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet11[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                           break;
                                        case 11:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet12[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet12[missionID].xp;
                                          //Calculate the PlayerExperience
                                          PlayerExperience.CalculatePlayerExperience();
                                          break;
                                        case 12:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet13[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet13[missionID].xp;
                                           //Calculate the PlayerExperience
                                           PlayerExperience.CalculatePlayerExperience();
                                          break;
                                        case 13:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet14[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet14[missionID].xp;
                                          //Calculate the PlayerExperience
                                          PlayerExperience.CalculatePlayerExperience();
                                          // Case 13 is the last label. A missionSetID of 14 or
                                          // more matches no case, so no xp is added and no error
                                          // is raised, while the level-up check below still runs.
                                          break;
                                          
                                    }
                                }
                                // This check follows all the xp additions and recalculations
                                // above. ShowPlayerLevelUp is started on MainMenuState rather than
                                // on this component because this GameObject is destroyed at the
                                // end of the step, which would stop a coroutine it owned. It is
                                // skipped while onboarding is playing.
                                if(Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
                                    MainMenuState.instance.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
                            }
                            else if(InAppPurchaseScript.instance.isInApp)
                            {
                                // Check's to see if Gold hud is true
                                if(InAppPurchaseScript.instance.isGoldHUDAnim)
                                // Disable the animation in gold hud
                                GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", false);
                                // Check's to see if coin hud is true
                                if(InAppPurchaseScript.instance.isCoinHUDAnim)
                                // Disable the animation in coin hud
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                                //Update the coins And Gold From the In App manager.
                                InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(InAppPurchaseScript.instance.packRequested);
                            }
                            else if(FacebookIAP.instance != null && FacebookIAP.instance.isInApp)
                                FacebookIAP.instance.UpdateCoinsAndGoldAfterAnim(FacebookIAP.instance.packRequested);
                            else
                            {
                            // Disable the animation in coin hud
                            GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                            //If achievement id is greater than -1
                            if(achievementId > -1)
                            {
                                //Update the coins from the Custom achievement manager.
                                GameManager.TC = GameManager.TC + CustomAchievementsManager.customAchievements[achievementId].coins;
                                // Achievement coin grant. The analytics values are staged in
                                // Global before the send call, which takes only the event name.
                                // gcSourced holds the coin count as text and gcSourcedDouble as a
                                // number, and the pc fields are zeroed because this grant adds
                                // nothing to GameManager.TG.
                                Global.sourceType = "achievement_completion";
                                Global.gcSourced = CustomAchievementsManager.customAchievements[achievementId].coins.ToString();
                                // The integer 0 formatted as text gives "0", matching the numeric
                                // zero assigned to pcSourcedDouble two lines below.
                                Global.pcSourced = 0.ToString();
                                // The same coins value as gcSourced, assigned as a number through
                                // implicit conversion, so the text and numeric fields agree for
                                // each grant.
                                Global.gcSourcedDouble = CustomAchievementsManager.customAchievements[achievementId].coins;
                                Global.pcSourcedDouble = 0;
                                // A running total that grows by this grant's coins: 1200 plus an
                                // achievement worth 300 gives 1500.
                                Global.monetizedGCCollection = Global.monetizedGCCollection + CustomAchievementsManager.customAchievements[achievementId].coins;
                                // Assigning monetizedPCCollection to itself leaves it unchanged.
                                Global.monetizedPCCollection = Global.monetizedPCCollection;
                                Global.sourceName = "achievement_completion";
                                // offerID, pitchResult and pitchID receive the literal text
                                // "null", not a null reference.
                                Global.offerID = "null";
                                Global.pitchResult = "null";
                                Global.pitchID = "null";
                                // The generic currency_sourced event is sent before UpdateTreasury
                                // and before the achievement's own
                                // TriggerCurrencySourceAnalyticsEvent, so it goes out first for
                                // achievement grants.
                                AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                //Update the Main Menu state treasury with new coins.
                                MainMenuState.instance.UpdateTreasury();
                                //Trigger the achievement's currency source analytics event.
                                CustomAchievementsManager.instance.TriggerCurrencySourceAnalyticsEvent(achievementId);
                            }
                            //IF Mission id is greater then -1.
                            if(missionID > -1 && missionSetID > -1)
                            {
                                // Uses the same set-index mapping as the xp switch. Each case adds
                                // the entry's coins to GameManager.TC, calls UpdateTreasury,
                                // stages the Global analytics values and sends currency_sourced.
                                // Only case 0 also calls
                                // MissionSystemManager.instance.TriggerCurrencySourceAnalyticsEvent.
                                switch(missionSetID)
                                {
                                    // Example: if missionSet1[missionID].coins were 250 and
                                    // GameManager.TC held 1000, TC would become 1250 and gcSourced
                                    // "250" before the event is sent.
                                    case 0:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet1[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        // Mission grants label both sourceType and sourceName
                                        // "mission_completion", following the same staging pattern
                                        // as the achievement branch.
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet1[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet1[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        // monetizedGCCollection grows by the same coins value just
                                        // added to GameManager.TC, so the two move in step for
                                        // mission grants.
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet1[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        // In mission cases the event is sent after UpdateTreasury,
                                        // whereas the achievement branch above sends it before.
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        //Trigger the mission's currency source analytics event.
                                        MissionSystemManager.instance.TriggerCurrencySourceAnalyticsEvent(missionID);
                                        break;
                                    // From set 1 onward each case ends with the generic send
                                    // alone; no per-mission trigger call follows.
                                    case 1:
                                     //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet2[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet2[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet2[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet2[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                         // Set 2 reads missionSet3 for both the TC addition and
                                         // every staged analytics value, so each field reflects
                                         // the same entry.
                                         case 2:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet3[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet3[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet3[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet3[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 3:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet4[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet4[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet4[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet4[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 4:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet5[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet5[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet5[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet5[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        // Set 5 reads missionSet6; the staged values are
                                        // overwritten on every grant, so only the most recent
                                        // grant's values remain in Global afterwards.
                                        case 5:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet6[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet6[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet6[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet6[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 6:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet7[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet7[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet7[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet7[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 7:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet8[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet8[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet8[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet8[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 8:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet9[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet9[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet9[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet9[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        // Set 9 reads missionSet10, with the label one lower than
                                        // the table number as in every case.
                                        case 9:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet10[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet10[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet10[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet10[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 10:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet11[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet11[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet11[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet11[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 11:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet12[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet12[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet12[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet12[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        case 12:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet13[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet13[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet13[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet13[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                        // Case 13 reads missionSet14. Any higher missionSetID
                                        // matches no case, so no coins are added, no treasury
                                        // refresh happens and no event is sent for the mission.
                                        case 13:
                                        //Update the coins from the MisssionSystemManager.
                                        GameManager.TC = GameManager.TC + MissionSystemManager.missionSet14[missionID].coins;
                                        //Update the Main Menu state treasury with new coins.
                                        MainMenuState.instance.UpdateTreasury();
                                        Global.sourceType = "mission_completion";
                                        Global.gcSourced = MissionSystemManager.missionSet14[missionID].coins.ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = MissionSystemManager.missionSet14[missionID].coins;
                                        Global.pcSourcedDouble = 0;
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet14[missionID].coins;
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "mission_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                        break;
                                }
                            }
                            // The quest grant runs only for an unclaimed quest. The claim flag set
                            // below makes a later arrival with the same questId credit nothing.
                            if(questId > -1)
                            {
                                // isClaimed is read from CustomQuestManager.currentQuest and
                                // written back below, together with Global.isQuestClaimed and the
                                // stored bool, so all three agree after a grant.
                                if(!CustomQuestManager.currentQuest[questId].isClaimed)
                                {
                                    // Amounts below 10 go to GameManager.TG and are reported
                                    // through the pc fields; 10 and above go to GameManager.TC
                                    // through the gc fields. For example, 5 adds 5 to TG and 25
                                    // adds 25 to TC, and exactly 10 takes the TC branch.
                                    if(AchievementsState.currentQuestRewardAmount[questId] < 10)
                                    {
                                        
                                        //Update the TG from the AchievementState.
                                        GameManager.TG = GameManager.TG + AchievementsState.currentQuestRewardAmount[questId];
                                        // The staged values mirror the other grants with pc and gc
                                        // swapped: pcSourced carries the amount as text and
                                        // gcSourced is "0".
                                        Global.sourceType = "quest_completion";
                                        Global.pcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
                                        Global.gcSourced = 0.ToString();
                                        // pcSourcedDouble receives the amount as a number and
                                        // gcSourcedDouble is 0, matching the text fields above.
                                        Global.pcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
                                        Global.gcSourcedDouble = 0;
                                        // The pc running total grows by the quest amount, and the
                                        // next line leaves the gc total unchanged.
                                        Global.monetizedPCCollection = Global.monetizedPCCollection + AchievementsState.currentQuestRewardAmount[questId];
                                        Global.monetizedGCCollection = Global.monetizedGCCollection;
                                        Global.sourceName = "quest_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        // Sent before the amount is reset below, so the staged
                                        // values still hold the granted amount when the event goes
                                        // out.
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                    }
                                    else
                                    {
                                       
                                        //Update the TC from the AchievementState.
                                        GameManager.TC = GameManager.TC + AchievementsState.currentQuestRewardAmount[questId];
                                        // Amounts of 10 or more: the same reward slot is credited
                                        // to GameManager.TC instead, and the staged fields use the
                                        // gc side.
                                        Global.sourceType = "quest_completion";
                                        Global.gcSourced = AchievementsState.currentQuestRewardAmount[questId].ToString();
                                        Global.pcSourced = 0.ToString();
                                        Global.gcSourcedDouble = AchievementsState.currentQuestRewardAmount[questId];
                                        Global.pcSourcedDouble = 0;
                                        // The gc running total grows by the quest amount; for
                                        // example, 40 added to 500 gives 540.
                                        Global.monetizedGCCollection = Global.monetizedGCCollection + AchievementsState.currentQuestRewardAmount[questId];
                                        Global.monetizedPCCollection = Global.monetizedPCCollection;
                                        Global.sourceName = "quest_completion";
                                        Global.offerID = "null";
                                        Global.pitchResult = "null";
                                        Global.pitchID = "null";
                                        // As in the other branch, the send happens while
                                        // currentQuestRewardAmount[questId] still holds the
                                        // granted amount.
                                        AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                    }
                                    //Reset the current quest reward amount back to 0.
                                    AchievementsState.currentQuestRewardAmount[questId] = 0;
                                    //Make the quest reward collected.
                                    CustomQuestManager.currentQuest[questId].isClaimed = true;
                                    //Make it Global ref.
                                    Global.isQuestClaimed[questId] = CustomQuestManager.currentQuest[questId].isClaimed;
                                    //Add it to Player prefs.
                                    PlayerPrefsX.SetBool("isQuestClaimed" + questId, Global.isQuestClaimed[questId]);
                                    // Called after the amount is reset to 0 and the claim is saved
                                    // under the key "isQuestClaimed" plus the quest index, so any
                                    // state it reads is already updated. AchievementsState is
                                    // fetched from the MenuSystem GameObject on every call.
                                    MenuSystem.instance.GetComponent<AchievementsState>().SetQuestUI();
                                    //Update the Main Menu state treasury with new Coins.
                                    MainMenuState.instance.UpdateTreasury();
                                }
                            }
                            //When user collect the daily reward.
                            if(DailyRewardSystem.instance.rewardRecieved)
                            {
                                //Update the daily reward recieved timer.
                                DailyRewardSystem.instance.UpdateDailyRewardRecieved();
                                //Disable the popup.
                                DailyRewardSystem.instance.DisablePopup();
                            }
                         }
                            
                        }
                        // This check sits outside the HUD branches, so for an isXP last arrival
                        // the treasury is refreshed in both the menu and in-game HUD. The
                        // collectable is then destroyed whatever its flags.
                        if (isXP)
                        {
                            //Update the Main Menu state treasury with new Coins.
                            MainMenuState.instance.UpdateTreasury();
                        }
                    }
                    //Destroy this Collectable object.
                    Destroy(this.gameObject);
                }
        }
    }
    /// <summary>
    /// method to move the coins to the target base when game is in pause
    /// </summary>
    IEnumerator CoinMovement()
    {
        // Check's to see if Coroutine is enabled.
        if (enableCoroutine)
        {
            // while the ditance between the coin movement and target base is greater than 0.75f
            while (Vector2.Distance(transform.position, targetPos) >= 0.75f)
            {
                //move the coins towards the target at the speed
                transform.position = Vector3.MoveTowards (transform.position, targetPos, speed * lerpTime);
                //increement the lerp time so it move faster
                lerpTime += 0.002f;
                // Waits one frame. Movement is counted per frame, not per second, and does not
                // depend on Time.timeScale, which is why Awake picks this mode when scaled time is
                // slowed. lerpTime starts at 0 and is never reset, so with speed 5 the steps are
                // 0, 0.01, 0.02 and so on, and k frames cover 0.005 × k × (k − 1), about 25 frames
                // for 3 units.
                yield return null;
            }
            //if coints reaches the target
            if(Vector2.Distance(this.transform.position, targetPos) < 0.75f)
            {
                //destroy the coins
                Destroy(this.gameObject);
                //if its the first coin being added
                if(isFirstCoinAdded)
                {
                    //if it's in game
                    if(!GenerateCollectableCoins.instance.isMenuHUD)
                        //Enable the ingame hud coin animation
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool ("CoinAnim", true);
                    else 
                    {
                        //Check's to see if its XP
                        if(isXP)
                        {
                            //Enable the XP animation in MainMenu
                            GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", true);
                        }
                        else
                        {
                            // Unlike the physics path, when isInApp is false only the coin
                            // animator starts here; the gold animator is not switched on even if
                            // isGoldHUDAnim is set.
                            if(InAppPurchaseScript.instance.isInApp)
                            {
                                // With isInApp set, gold and coin start independently, each
                                // according to its own InAppPurchaseScript flag.
                                if(InAppPurchaseScript.instance.isGoldHUDAnim)
                                //Enable the gold animation in MainMenu
                                GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
                                // If CoinHUDAnim is true
                                if(InAppPurchaseScript.instance.isCoinHUDAnim)
                                //Enable the coin animation in MainMenu
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
                            }
                            else
                            {
                                //Enable the coin animation in MainMenu
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
                            }
                        }
                    }
                }
                //if its the last coin being added
                if(isLastCoinAdded)
                {
                    //if its in game
                    if(!GenerateCollectableCoins.instance.isMenuHUD)
                        //Disable ingame coin animation
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool ("CoinAnim", false);
                    else 
                    {
                        // Menu HUD XP handling matches the physics path: the animator is stopped,
                        // achievement and mission xp are added, and then the level-up check runs.
                        if(isXP)
                        {
                            //Disable the XP animation in MainMenu
                            GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", false);
                            // If it's an achievement reward.
                            if(achievementId > -1)
                            {
                                //Add the PX from the Custom Achievement manager.
                                PlayerExperience.PX = PlayerExperience.PX + CustomAchievementsManager.customAchievements[achievementId].xp;
                                //Add the XP from the Custom Achievement manager.
                                Global.totalXPEarned = Global.totalXPEarned + CustomAchievementsManager.customAchievements[achievementId].xp;
                                //Calculate the new player experience.
                                PlayerExperience.CalculatePlayerExperience();
                            }
                                // Both ids must be non-negative, and missionID must index a real
                                // entry of the chosen table.
                                if(missionID > -1 && missionSetID > -1)
                                {
                                    // Same mapping as before: set index n reads missionSet(n+1),
                                    // and indexes outside 0 to 13 add nothing.
                                    switch(missionSetID)
                                    {
                                        // Example: if missionSet1[missionID].xp were 75 and
                                        // totalXPEarned 300, totalXPEarned would become 375.
                                        case 0:
                                            // Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet1[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet1[missionID].xp;
                                            // Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 1:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet2[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet2[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                         case 2:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet3[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet3[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 3:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet4[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet4[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 4:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet5[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet5[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 5:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet6[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet6[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 6:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet7[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet7[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                       // Set 7 reads missionSet8; the label is indented
                                       // differently from its neighbours but is still matched on
                                       // the value 7.
                                       case 7:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet8[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet8[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 8:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet9[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet9[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 9:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet10[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet10[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                            break;
                                        case 10:
                                            //Update the XP from the MissionSystemManager.
                                            PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet11[missionID].xp;
                                            //Update the xp from the Global.totalXPEarned.
                                            Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet11[missionID].xp;
                                            //Calculate the PlayerExperience
                                            PlayerExperience.CalculatePlayerExperience();
                                           break;
                                        case 11:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet12[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet12[missionID].xp;
                                          //Calculate the PlayerExperience
                                          PlayerExperience.CalculatePlayerExperience();
                                          break;
                                        case 12:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet13[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet13[missionID].xp;
                                           //Calculate the PlayerExperience
                                           PlayerExperience.CalculatePlayerExperience();
                                          break;
                                        case 13:
                                          //Update the XP from the MissionSystemManager.
                                          PlayerExperience.PX = PlayerExperience.PX + MissionSystemManager.missionSet14[missionID].xp;
                                          //Update the xp from the Global.totalXPEarned.
                                          Global.totalXPEarned = Global.totalXPEarned + MissionSystemManager.missionSet14[missionID].xp;
                                          //Calculate the PlayerExperience
                                          PlayerExperience.CalculatePlayerExperience();
                                          break;
                                          
                                    }
                                }
                            // Started on MainMenuState, because this GameObject has already been
                            // marked for destruction at the top of this block.
                            if(Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
                                    MainMenuState.instance.StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
                        }
                        else
                        {
                            
                            // Check the InAppManager ref is true
                            if(InAppPurchaseScript.instance.isInApp)
                            {
                                // Check's to see if Gold hud is true
                                if(InAppPurchaseScript.instance.isGoldHUDAnim)
                                // Disable the animation in gold hud
                                GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", false);
                                // Check's to see if coin hud is true
                                if(InAppPurchaseScript.instance.isCoinHUDAnim)
                                // Disable the animation in coin hud
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                                //Update the coins And Gold From the In App manager.
                                InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(InAppPurchaseScript.instance.packRequested);
                            }
                            else if(FacebookIAP.instance != null && FacebookIAP.instance.isInApp)
                                FacebookIAP.instance.UpdateCoinsAndGoldAfterAnim(FacebookIAP.instance.packRequested);
                            else
                            {
                                // Non-purchase coin grant. Here UpdateTreasury runs before the
                                // analytics values are staged, the reverse of the physics path.
                                // This branch has no quest handling, and the coin animator is
                                // stopped only after the mission grants.
                                if(achievementId > -1)
                                {
                                    //Update the coins from the Custom achievement manager.
                                    GameManager.TC = GameManager.TC + CustomAchievementsManager.customAchievements[achievementId].coins;
                                    //Update the Main Menu state treasury with new coins.
                                    MainMenuState.instance.UpdateTreasury();
                                    // The staged values use "achievement_completion" for both
                                    // sourceType and sourceName, as in the physics path.
                                    Global.sourceType = "achievement_completion";
                                    Global.gcSourced = CustomAchievementsManager.customAchievements[achievementId].coins.ToString();
                                    Global.pcSourced = 0.ToString();
                                    Global.gcSourcedDouble = CustomAchievementsManager.customAchievements[achievementId].coins;
                                    Global.pcSourcedDouble = 0;
                                    // monetizedGCCollection grows by the achievement's coins; for
                                    // example, 100 added to 900 gives 1000.
                                    Global.monetizedGCCollection = Global.monetizedGCCollection + CustomAchievementsManager.customAchievements[achievementId].coins;
                                    Global.monetizedPCCollection = Global.monetizedPCCollection;
                                    Global.sourceName = "achievement_completion";
                                    Global.offerID = "null";
                                    Global.pitchResult = "null";
                                    Global.pitchID = "null";
                                    // The generic event goes out before the achievement-specific
                                    // trigger on the next call.
                                    AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                    //Trigger the achievement's currency source analytics event.
                                    CustomAchievementsManager.instance.TriggerCurrencySourceAnalyticsEvent(achievementId);
                                }
                                // Both ids must be non-negative; missionID must be a valid index
                                // into the selected table, or the step throws.
                                if(missionID > -1 && missionSetID > -1)
                                {
                                    // Each case adds coins to GameManager.TC and calls
                                    // UpdateTreasury before staging the analytics values. Only
                                    // case 0 also calls the per-mission trigger.
                                    switch(missionSetID)
                                    {
                                        // Example: if missionSet1[missionID].coins were 150 with
                                        // TC at 850, TC becomes 1000, then gcSourced is "150" and
                                        // gcSourcedDouble is 150.
                                        case 0:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet1[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet1[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet1[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet1[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            //Trigger the mission's currency source analytics event.
                                            MissionSystemManager.instance.TriggerCurrencySourceAnalyticsEvent(missionID);
                                            break;
                                        // Set 1 reads missionSet2 and, like every later case, ends
                                        // with the generic send only.
                                        case 1:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet2[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet2[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet2[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet2[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 2:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet3[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet3[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet3[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet3[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                        case 3:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet4[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet4[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet4[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet4[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 4:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet5[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet5[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet5[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet5[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            // Set 5 reads missionSet6; the label sits at a
                                            // different indent from case 3 but is matched
                                            // normally.
                                            case 5:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet6[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet6[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet6[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet6[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 6:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet7[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet7[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet7[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet7[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 7:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet8[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet8[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet8[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet8[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 8:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet9[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet9[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet9[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet9[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 9:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet10[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet10[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet10[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet10[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 10:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet11[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet11[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet11[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet11[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 11:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet12[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet12[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet12[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet12[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            case 12:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet13[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet13[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet13[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet13[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                            // Case 13 reads missionSet14; any higher set index
                                            // falls through the switch with nothing credited.
                                            case 13:
                                            //Update the coins from the MisssionSystemManager.
                                            GameManager.TC = GameManager.TC + MissionSystemManager.missionSet14[missionID].coins;
                                            //Update the Main Menu state treasury with new coins.
                                            MainMenuState.instance.UpdateTreasury();
                                            Global.sourceType = "mission_completion";
                                            Global.gcSourced = MissionSystemManager.missionSet14[missionID].coins.ToString();
                                            Global.pcSourced = 0.ToString();
                                            Global.gcSourcedDouble = MissionSystemManager.missionSet14[missionID].coins;
                                            Global.pcSourcedDouble = 0;
                                            Global.monetizedGCCollection = Global.monetizedGCCollection + MissionSystemManager.missionSet14[missionID].coins;
                                            Global.monetizedPCCollection = Global.monetizedPCCollection;
                                            Global.sourceName = "mission_completion";
                                            Global.offerID = "null";
                                            Global.pitchResult = "null";
                                            Global.pitchID = "null";
                                            AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
                                            break;
                                    }
                                }
                                // Disable the animation in coin hud
                                GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                                //When user collect the daily reward.
                                if(DailyRewardSystem.instance.rewardRecieved)
                                {
                                    //Update the daily reward recieved timer.
                                    DailyRewardSystem.instance.UpdateDailyRewardRecieved();
                                    //Disable the popup.
                                    DailyRewardSystem.instance.DisablePopup();
                                }
                            }
                        }
                        // Same trailing refresh as the physics path. Destroy was called at the top
                        // of this block, and Unity applies it only after the current update, so
                        // all of this code still runs in the same frame before the object goes
                        // away.
                        if (isXP) 
                        {
                            //Update the Main Menu state treasury with new Coins. 
                            MainMenuState.instance.UpdateTreasury();
                        }
                    }

                    
                }
            }
        }
    }
}
