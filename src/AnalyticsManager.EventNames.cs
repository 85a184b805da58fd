/*
 * Holds a static switch for each of four analytics services, all on by default, and the enum
 * naming every event the analytics code can report.
 */
using UnityEngine;

public partial class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// The switches are static, so a change made at runtime holds for every AnalyticsManager
	/// instance and for static callers.
	/// </summary>
	public static bool enableFlurryAnalytics = true;
	public static bool enableAmazonAnalytics = true;
	public static bool enableFacebookAnalytics = true;
	public static bool enableAppsflyerAnalytics = true;

	/// <summary>
	/// Members take implicit values from 0 in declaration order: currency_sunk is 0,
	/// currency_sourced is 1 and ftue_l1_app_start is 2. Inserting, removing or reordering a member
	/// shifts every later value, so anything that keeps the integer form would then point at a
	/// different event.
	/// </summary>
	public enum AnalyticsEventName
	{
		/// <summary>
		/// Members keep the exact case and spelling written here, for example
		/// ftue_L1_nonLinear_go_home_at_level1_end, challenge_notification_recieved and
		/// iap_gp_transaction_succesful. Any name produced with ToString carries that same text, so
		/// renaming a member changes the reported string.
		/// </summary>
		currency_sunk,
		currency_sourced,

		/// <summary>
		/// Tutorial steps for the first level set, listed in the order the steps are written.
		/// </summary>
		ftue_l1_app_start,
		ftue_l1_ui_first_prompt,
		ftue_l1_ui_second_prompt,
		ftue_l1_city_selected,
		ftue_l1_level_selected,
		ftue_l1_level_start,
		ftue_l1_first_prompt,

		ftue_l1_second_prompt,
		ftue_l1_pasta_placed,
		ftue_l1_sauce_placed,
		ftue_l1_sauce_cooked,
		ftue_l1_mix_done,
		ftue_l1_served_to_customer,
		ftue_l1_tip_picked_up,
		ftue_l1_coffee_prompt_shown,
		
		ftue_l1_coffee_ready,
		ftue_l1_coffee_served,
		ftue_l1_level1_cleared,
		ftue_l1_achievements_opened,
		ftue_l1_achievement_reward_claimed,
		ftue_l1_second_level_start,
		ftue_l1_first_upgrade_prompt1,
		ftue_l1_first_upgrade_prompt2,

		ftue_l1_first_upgrade_done,
		ftue_l1_second_level_clear,
		ftue_l1_second_upgrade_done,
		ftue_l1_white_sauce_pasta_prompt,
		ftue_l1_whitesaucepasta_done,

		/// <summary>
		/// Tutorial steps for the second level set: each drag step has a dragStart member followed
		/// by a done member, and numbered suffixes separate repeated pizzas.
		/// </summary>
		ftue_l2_taponpizzabase_done,
		ftue_l2_put_some_cheese_done,
		ftue_l2_put_it_in_the_oven_dragStart,
		ftue_l2_put_it_in_the_oven_done,
		ftue_l2_pizza_baking_done,
		ftue_l2_pizza_serve_to_customer_dragStart,
		ftue_l2_pizza_serve_to_customer_done,

		ftue_l2_collect_tip_done,
		ftue_l2_start_making_chicken_wings_done,
		ftue_l2_tap_on_pizzaBase2_done,
		ftue_l2_put_some_cheese2_done,
		ftue_l2_put_it_in_the_oven2_dragStart,
		ftue_l2_put_it_in_the_oven2_done,
		ftue_l2_pizza_baking2_done,
		ftue_l2_pizza1_drag_to_empty_slot_dragStart,
		ftue_l2_pizza1_drag_to_empty_slot_done,
		ftue_l2_pizza2_drag_to_empty_slot_dragStart,
		ftue_l2_pizza2_drag_to_empty_slot_done,
		ftue_l2_pizza2_serve_to_customer_dragStart,
		ftue_l2_pizza2_serve_to_customer_done,
		ftue_l2_tap_on_pizzaBase3_done,
		ftue_l2_put_some_cheese3_done,
		ftue_l2_add_some_tomato_sauce_done,
		ftue_l2_put_it_in_the_oven3_dragStart,
		ftue_l2_put_it_in_the_oven3_done,
		ftue_l2_pizza_baking3_done,
		ftue_l2_pizzaservetocustomer3_done,
		
		/// <summary>
		/// Steps reached off the main tutorial path, such as a retry, a level-up or a burnt dish.
		/// </summary>
		ftue_l1_nonLinear_retry_first_level,

		ftue_L1_nonLinear_go_home_at_level1_end,

		ftue_l1_nonLinear_levelUp,
		ftue_l1_nonLinear_mission,

		ftue_l1_nonLinear_sauce_burnt_prompt_shown,					
		ftue_l1_nonLinear_sauce_burnt_completed,	
		ftue_l2_nonLinear_pizzaBurned,
		/// <summary>
		/// Screen views, store actions, video-ad and offerwall steps, logins, invites and other
		/// general events.
		/// </summary>
		daily_reward_shown,
		missions_and_achievements_shown,
		gPlay_missions_and_achievements_shown,
		upgrade_screen_shown,
		settings_screen_shown,
		location_stat_screen_shown,
		exterior_upgrade_screen_shown,
		exterior_upgrade_item_selected,
		store_screen_shown,
		store_iap_cta_tapped,
		store_screen_iap_process_complete,
		incent_video_cta_tapped,
		incent_video_process_complete,
		interstitial_ad_shown,
		incent_vid_fill_check,
		incent_vid_requested,
		incent_vid_playback_finished,
		incent_install_offerwall_opened,
		app_launch,
		level_attempt,
		fb_login,
		gplay_login,
		gamecenter_login,
		fb_invite_send,
		fb_invitee_join,
		achievement_cleared,
		mission_cleared,
		install_source,
		ftue_slot_slotMachine_unlock_popUp_shown,
		ftue_slot_slotMachine_hint_in_level_selection_shown,
		ftue_slot_slotMachine_first_time_shown,
		ftue_slot_firstrundone,
		challenge_completed,
		challenge_notification_recieved,
		challenge_notification_tapped,
		challenge_level_attempt,
		challenge_bought_in,
		food_truck_festival_enabled,
		/// <summary>
		/// Segment markers: one member for each of twelve cities for challenge eligibility and for
		/// city completion, then device type, spender type and feature segments.
		/// </summary>
		Seg_challenge_eligible_city1,
		Seg_challenge_eligible_city2,
		Seg_challenge_eligible_city3,
		Seg_challenge_eligible_city4,
		Seg_challenge_eligible_city5,
		Seg_challenge_eligible_city6,
		Seg_challenge_eligible_city7,
		Seg_challenge_eligible_city8,
		Seg_challenge_eligible_city9,
		Seg_challenge_eligible_city10,
		Seg_challenge_eligible_city11,
		Seg_challenge_eligible_city12,
		Seg_city_completed_1,
		Seg_city_completed_2,
		Seg_city_completed_3,
		Seg_city_completed_4,
		Seg_city_completed_5,
		Seg_city_completed_6,
		Seg_city_completed_7,
		Seg_city_completed_8,
		Seg_city_completed_9,
		Seg_city_completed_10,
		Seg_city_completed_11,
		Seg_city_completed_12,
		Seg_deviceType_tablet,
		Seg_deviceType_phone,
		Seg_deviceType_unknown,
		Seg_playerType_spender,
		Seg_playerType_repeatSpender,
		Seg_playerType_bigSpender,
		Seg_facebook_loggedIn,
		Seg_facebook_invited,
		Seg_intentShare_initiated,
		Seg_slot_machine_unlocked,
		Seg_slot_machine_played,
		Seg_party_bus_unlocked,
		exp_register_player,
		pitch_action_taken,
		android_write_permission_dismissed,
		android_get_account_permission_dismissed,
		/// <summary>
		/// Google Play purchase steps: each stage has initiated, successful, failed and no-response
		/// members, both for the transaction and for its second verification.
		/// </summary>
		iap_gp_transaction_initated,
		iap_gp_transaction_succesful,
		iap_gp_transaction_failed,
		iap_gp_transaction_no_response,
		iap_gp_double_verification_initiated,
		iap_gp_double_verification_succesful,
		iap_gp_double_verification_failed,
		iap_gp_double_verification_no_response,
		ow_engagement_1,
		ow_engagement_2,
		ow_engagement_3,
		/// <summary>
		/// Quest, data migration, store, connectivity, party bus and periodic offer events.
		/// </summary>
		quest_ui_list_opened,
		quest_reward_claimed,
		quest_cleared,
		quest_new_loaded,
		quest_onboarding_first_step_start,
		quest_gift_box_claimed,
		quest_onboarding_claim_step_start,
		miveria_data_migration_started,
		miveria_data_migration_completed,
		conflict_resolution_gamesave_selected,
		store_screen_open,
		store_screen_close,
		not_internet_popup,
		party_bus_ftue_started,
		party_bus_ftue_done,
		party_bus_screen_shown,
		party_bus_funded,
		party_bus_reward_claimed,
		periodic_offer_started,
		periodic_offer_terminated,
	};

	
}
