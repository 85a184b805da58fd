/*
 * Builds the class's fourteen static mission arrays, missionSet1 through missionSet14, from one
 * JSON text, one array per top-level list key such as "Missions" or "BBQ_Missions".
 * ParseMissionData deserializes the text once with MiniJSON and then runs the same block fourteen
 * times. Each block checks whether its array is still null. If it is, the block sizes the array to
 * its list's length and copies each list item, a JSON object, field by field into a new entry at
 * the same index. Arrays that are already non-null are left alone, so a later call only fills sets
 * that are still missing. Mission IDs are not read from the JSON; they are copied by position from
 * the matching arrays missIDs and miss2IDs through miss14IDs.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public partial class MissionSystemManager : MonoBehaviour {

	/// <summary>
	/// Static, so it reads and writes the shared static fields rather than anything on a component
	/// instance. jsonString must hold a JSON object whose root contains all fourteen list keys,
	/// because each block reads its key with the Dictionary indexer, which throws
	/// KeyNotFoundException when a key is absent.
	/// </summary>
	public static void ParseMissionData(string jsonString) {
		// MiniJSON returns objects as Dictionary<string, object>, arrays as List<object>, and
		// scalars as string, long, double, bool or null. The as cast yields null if the root is
		// not an object.
		var objMissionDict = Json.Deserialize(jsonString) as Dictionary<string, object>;
		// One variable serves every block below. Each block assigns it from its own key when that
		// key's value is non-null, then reads Count from it.
		List<object> MissionsList = new List<object> ();

		// MISSIONS 1
		if (missionSet1 == null) {
			// The key must exist, because the indexer throws for an absent key. A JSON null stored
			// under the key skips this assignment instead.
			if (objMissionDict ["Missions"] != null) {
				// The cast relies on the value being a JSON array, which MiniJSON hands back as
				// List<object>.
				MissionsList = objMissionDict ["Missions"] as List<object>;
			}
			// The array length equals the item count. For example, a list of 4 objects gives
			// missionSet1 a length of 4, with slots 0 to 3 null until the loop below fills them.
			missionSet1 = new Missions1[MissionsList.Count];
			// i tracks the position in MissionsList, so item n fills missionSet1[n] and reads
			// missIDs[n]. It advances once per item, after all of that item's keys are handled.
			int i = 0;
			// The same null test guards the fill loop, so the loop runs only when the key held a
			// value.
			if (objMissionDict ["Missions"] != null) {
                foreach( object item in MissionsList )
                {
                    // Each item must be a JSON object. Its keys can come in any order, which is
                    // why every case below creates the entry if needed instead of relying on one
                    // key arriving first.
                    Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
					// Every key of the item is visited. Keys not named in the switch are ignored,
					// so extra JSON fields do no harm.
					foreach (KeyValuePair<string, object> kvp in dictTalk) {
						// Matching is ordinal and case-sensitive, so "Mission_Title" would fall
						// through unused. An item with none of the six keys leaves its slot null.
						switch (kvp.Key) {
						case "mission_title":
                            // Lazy creation: whichever recognised key comes first builds the
                            // entry, and later keys of the same item reuse it.
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
							}
                            // The ID is set only when a title key is present, taken from missIDs
                            // at index i. missIDs therefore needs at least as many entries as the
                            // list, or this line throws an out-of-range exception. An entry
                            // without a title keeps whatever missionIDs a new Missions1 starts
                            // with.
                            missionSet1 [i].missionIDs = missIDs [i];
							// ToString turns any scalar into text, so a numeric title such as 7 is
							// stored as "7".
							missionSet1 [i].title = kvp.Value.ToString ();
							break;
						case "mission_value":
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
							}
                            // MiniJSON gives numbers as long, or as double when they have a
                            // fraction. Going through ToString and int.Parse accepts both 25 and
                            // "25", but 2.5, true, or a value beyond the int range throws.
                            missionSet1 [i].targetProgress = int.Parse (kvp.Value.ToString ());
							break;
                        case "mission_description":
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
                            }
                            // Stored as text unchanged, with no trimming or length check.
                            missionSet1 [i].description = kvp.Value.ToString ();
                            break;
                        case "mission_xp":
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
                            }
                            // Follows the same parse rule as mission_value: an xp of 150 in the
                            // JSON becomes the int 150. There is no range check, so -150 is kept
                            // as is.
                            missionSet1 [i].xp = int.Parse (kvp.Value.ToString ());
                            break;
                        case "mission_coins":
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
                            }
                            // If the item has no mission_coins key, coins keeps the value a new
                            // Missions1 starts with, since nothing else in this method assigns it.
                            missionSet1 [i].coins = int.Parse (kvp.Value.ToString ());
                            break;
                        // The key is matched literally, space included, so "cheat_value" would be
                        // ignored.
                        case "cheat value":
                            if (missionSet1 [i] == null) {
                                missionSet1 [i] = new Missions1 ();
                            }
                            // Parsed like the other integers. A JSON null here gives a null
                            // kvp.Value, and ToString then throws NullReferenceException.
                            missionSet1 [i].cheatValue = int.Parse (kvp.Value.ToString ());
                            break;
						}
					}

                 	// Advancing after the inner loop keeps all keys of one item in the same slot.
                 	// With 3 items, i ends at 3, equal to the array length.
                 	i++;
                }
            }
        }

        // POWERPUFF PIZZA MISSIONS 2
        if (missionSet2 == null)
        {
            // Same steps as the first block, reading "Pizza_Missions" into missionSet2 and taking
            // IDs from miss2IDs.
            if (objMissionDict["Pizza_Missions"] != null)
            {
                // MissionsList is reassigned here, so the Count on the next line comes from this
                // key's list whenever its value is non-null.
                MissionsList = objMissionDict["Pizza_Missions"] as List<object>;
            }
            // The size is fixed before any item is read. The loop walks the same list, so i never
            // goes past the last slot.
            missionSet2 = new Missions2[MissionsList.Count];
            // Each block declares its own counter, so every set starts filling at index 0.
            int i = 0;
            if (objMissionDict["Pizza_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
                    // An item that is not an object gives null here, and the inner foreach then
                    // throws. Every element of the list must therefore be an object.
                    Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                // miss2IDs is indexed in step with missionSet2, so its order must
                                // match the order of the items in Pizza_Missions.
                                missionSet2[i].missionIDs = miss2IDs[i];
                                missionSet2[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                // Worked example: a mission_value of 10 gives targetProgress 10,
                                // while the text "ten" throws FormatException.
                                missionSet2[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                missionSet2[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet2[i] == null)
                                {
                                    missionSet2[i] = new Missions2();
                                }
                                // If the JSON repeats a key within one object, only one value
                                // reaches this loop, since a Dictionary holds each key once.
                                missionSet2[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // i counts items, not keys. An item carrying all six keys still moves i
                    // forward by exactly one.
                    i++;
                }
            }
        }

        // MEXICAN STREET FOOD MISSIONS 3
        if (missionSet3 == null)
        {
            // Third pass, reading "Mexican_Missions" into missionSet3 with IDs from miss3IDs.
            if (objMissionDict["Mexican_Missions"] != null)
            {
                MissionsList = objMissionDict["Mexican_Missions"] as List<object>;
            }
            // An empty JSON list gives a zero-length array. That array is non-null, so this block
            // will not rebuild missionSet3 on a later call.
            missionSet3 = new Missions3[MissionsList.Count];
            int i = 0;
            // With an empty list the loop body never runs and the array stays empty.
            if (objMissionDict["Mexican_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                // Because every case creates the slot when it is null, a title
                                // that arrives after mission_xp finds and keeps the entry
                                // mission_xp already made.
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                // Example: the third item, at i = 2, takes miss3IDs[2].
                                missionSet3[i].missionIDs = miss3IDs[i];
                                missionSet3[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                // int.Parse tolerates surrounding whitespace, so the string " 12 "
                                // becomes 12. Embedded separators such as "1,000" throw.
                                missionSet3[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet3[i] == null)
                                {
                                    missionSet3[i] = new Missions3();
                                }
                                missionSet3[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Once all items are done, i equals missionSet3.Length, and no slot past the
                    // list's end is touched.
                    i++;
                }
            }
        }

        // BAKERY STREET FOOD MISSIONS 4
        if (missionSet4 == null)
        {
            // Fourth pass, reading "Bakery_Missions" into missionSet4 with IDs from miss4IDs.
            if (objMissionDict["Bakery_Missions"] != null)
            {
                MissionsList = objMissionDict["Bakery_Missions"] as List<object>;
            }
            // If an exception occurs partway through the loop below, this array remains assigned
            // but only partly filled. A later call then skips it because it is no longer null.
            missionSet4 = new Missions4[MissionsList.Count];
            int i = 0;
            if (objMissionDict["Bakery_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
                    // The cast result is not checked, so a non-object item stops the whole method
                    // at the inner foreach, and the blocks after it never run.
                    Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                // miss4IDs is read only here. A Bakery item without mission_title
                                // never consults it.
                                missionSet4[i].missionIDs = miss4IDs[i];
                                missionSet4[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                // targetProgress accepts any int the text parses to, including 0
                                // and negative values.
                                missionSet4[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                // Example: coins given as 50 in the JSON arrive as the long 50,
                                // become "50", and are stored as 50.
                                missionSet4[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet4[i] == null)
                                {
                                    missionSet4[i] = new Missions4();
                                }
                                missionSet4[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Advance to the next item's slot.
                    i++;
                }
            }
        }

        // SANDWICH STREET FOOD MISSIONS 5
        if (missionSet5 == null)
        {
            // Fifth pass, reading "Sandwich_Missions" into missionSet5 with IDs from miss5IDs.
            if (objMissionDict["Sandwich_Missions"] != null)
            {
                MissionsList = objMissionDict["Sandwich_Missions"] as List<object>;
            }
            // The length comes from this list alone. For example, 6 Sandwich items give 6 slots,
            // whatever the other sets hold.
            missionSet5 = new Missions5[MissionsList.Count];
            int i = 0;
            if (objMissionDict["Sandwich_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Keys are read from this one object only. No field carries over from the
					// previous item, because each item gets its own slot.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                // The ID assignment sits beside the title, so miss5IDs[i] must
                                // exist for every titled item at index i.
                                missionSet5[i].missionIDs = miss5IDs[i];
                                missionSet5[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                // A value too large for int, such as 3000000000, throws
                                // OverflowException here.
                                missionSet5[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                missionSet5[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet5[i] == null)
                                {
                                    missionSet5[i] = new Missions5();
                                }
                                // A cheat value that MiniJSON read as a decimal, such as 1.5,
                                // fails int.Parse.
                                missionSet5[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // The increment sits outside the switch, so unrecognised keys do not shift
                    // later items to the wrong slot.
                    i++;
                }
            }
        }

        // ASIAN CAFE STREET FOOD MISSIONS 6
        if (missionSet6 == null)
        {
            // Sixth pass, reading "AsianCafe_Missions" into missionSet6 with IDs from miss6IDs.
            if (objMissionDict["AsianCafe_Missions"] != null)
            {
                MissionsList = objMissionDict["AsianCafe_Missions"] as List<object>;
            }
            // A non-array value under this key makes the cast produce null, so Count is not
            // available from this key's own value.
            missionSet6 = new Missions6[MissionsList.Count];
            int i = 0;
            if (objMissionDict["AsianCafe_Missions"] != null)
            {
                // Items are visited in JSON array order, which fixes which index, and so which
                // miss6IDs entry, each mission receives.
                foreach (object item in MissionsList)
                {
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                // Worked example: with two items, the first takes miss6IDs[0] and
                                // the second takes miss6IDs[1].
                                missionSet6[i].missionIDs = miss6IDs[i];
                                missionSet6[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                // A description given as a JSON number is stored as its text form.
                                missionSet6[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                missionSet6[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet6[i] == null)
                                {
                                    missionSet6[i] = new Missions6();
                                }
                                // Same integer rule as the other numeric fields in this switch.
                                missionSet6[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Moves to the slot for the next Asian Cafe item.
                    i++;
                }
            }
        }

        // BBQ STREET FOOD MISSIONS 7
        if (missionSet7 == null)
        {
            // Seventh pass, reading "BBQ_Missions" into missionSet7 with IDs from miss7IDs.
            if (objMissionDict["BBQ_Missions"] != null)
            {
                MissionsList = objMissionDict["BBQ_Missions"] as List<object>;
            }
            // Every slot starts null. Only items that carry at least one recognised key get an
            // object.
            missionSet7 = new Missions7[MissionsList.Count];
            int i = 0;
            if (objMissionDict["BBQ_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// A JSON null item in the array gives null here, which the inner foreach
					// cannot iterate.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                // Only the title case writes missionIDs, so every BBQ mission that
                                // should carry an ID needs a mission_title key.
                                missionSet7[i].missionIDs = miss7IDs[i];
                                missionSet7[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                // A string value such as "8" parses the same as the number 8.
                                missionSet7[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet7[i] == null)
                                {
                                    missionSet7[i] = new Missions7();
                                }
                                missionSet7[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }
                    // Advance past this item. There is no blank line before it, but the logic
                    // matches the other blocks.
                    i++;
                }
            }
        }

        // BREAKFAST STREET FOOD MISSIONS 8
        if (missionSet8 == null)
        {
            // Eighth pass, reading "Breakfast_Missions" into missionSet8 with IDs from miss8IDs.
            if (objMissionDict["Breakfast_Missions"] != null)
            {
                MissionsList = objMissionDict["Breakfast_Missions"] as List<object>;
            }
            // The array is replaced only while it is null. Clearing missionSet8 elsewhere is what
            // would let this block run again.
            missionSet8 = new Missions8[MissionsList.Count];
            int i = 0;
            if (objMissionDict["Breakfast_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Each item's object is read once. Its values are copied into fields, and the
					// dictionary is not kept.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                // miss8IDs must be at least as long as the Breakfast list whenever
                                // the last item has a title.
                                missionSet8[i].missionIDs = miss8IDs[i];
                                missionSet8[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                // Example: a mission_value of 0 is accepted and stored as 0,
                                // because no minimum is enforced.
                                missionSet8[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                missionSet8[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet8[i] == null)
                                {
                                    missionSet8[i] = new Missions8();
                                }
                                // The literal key with a space is the only spelling this case
                                // recognises.
                                missionSet8[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // One step per item keeps missionSet8 aligned with the JSON order.
                    i++;

                }
            }
        }

        // WAFFLE STREET FOOD MISSIONS 9
        if (missionSet9 == null)
        {
            // Ninth pass, reading "Waffle_Missions" into missionSet9 with IDs from miss9IDs.
            if (objMissionDict["Waffle_Missions"] != null)
            {
                MissionsList = objMissionDict["Waffle_Missions"] as List<object>;
            }
            // Sized once from the list count. Entries are objects only where the item supplied a
            // recognised key.
            missionSet9 = new Missions9[MissionsList.Count];
            int i = 0;
            if (objMissionDict["Waffle_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// A non-object element here ends the method with an exception, leaving sets 10
					// to 14 unbuilt by this call.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                // The index i pairs the Waffle item with the same position in
                                // miss9IDs.
                                missionSet9[i].missionIDs = miss9IDs[i];
                                missionSet9[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                missionSet9[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                missionSet9[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                // Worked example: an xp of 75 becomes 75, and an xp of 75.5 throws
                                // FormatException.
                                missionSet9[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                missionSet9[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet9[i] == null)
                                {
                                    missionSet9[i] = new Missions9();
                                }
                                missionSet9[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Next Waffle item, next slot.
                    i++;
                }
            }
        }

        // ICE CREAM STREET FOOD MISSIONS 10
        if (missionSet10 == null)
        {
            // Tenth pass, reading "Icecream_Missions" into missionSet10 with IDs from miss10IDs.
            if (objMissionDict["Icecream_Missions"] != null)
            {
                MissionsList = objMissionDict["Icecream_Missions"] as List<object>;
            }
            // Read this way, an empty Icecream list still marks the set as built, because a
            // zero-length array is not null.
            missionSet10 = new Missions10[MissionsList.Count];
            int i = 0;
            if (objMissionDict["Icecream_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Each object's own key order decides the order in which fields are written.
					// The end result does not depend on it.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                // miss10IDs supplies the ID for item i, so reordering the JSON
                                // list changes which ID each mission gets.
                                missionSet10[i].missionIDs = miss10IDs[i];
                                missionSet10[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                missionSet10[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                missionSet10[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                missionSet10[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                // A coins value of "abc" throws FormatException and leaves
                                // missionSet10 partly filled.
                                missionSet10[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet10[i] == null)
                                {
                                    missionSet10[i] = new Missions10();
                                }
                                missionSet10[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // The counter rises once per Icecream item.
                    i++;
                }
            }
        }

        // BUBBLE TEA STREET FOOD MISSIONS 11
        if (missionSet11 == null)
        {
            // Eleventh pass, reading "BubbleTea_Missions" into missionSet11 with IDs from
            // miss11IDs.
            if (objMissionDict["BubbleTea_Missions"] != null)
            {
                MissionsList = objMissionDict["BubbleTea_Missions"] as List<object>;
            }
            // The array holds exactly one slot per list item, no more.
            missionSet11 = new Missions11[MissionsList.Count];
            int i = 0;
            if (objMissionDict["BubbleTea_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Items must be JSON objects so their keys can be read here.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                // The ID comes from miss11IDs at the item's position, not from any
                                // field in the JSON.
                                missionSet11[i].missionIDs = miss11IDs[i];
                                missionSet11[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                // Negative and zero targets pass through unchanged. Text that is
                                // not an integer throws.
                                missionSet11[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                missionSet11[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                missionSet11[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                missionSet11[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet11[i] == null)
                                {
                                    missionSet11[i] = new Missions11();
                                }
                                missionSet11[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Step to the next BubbleTea item.
                    i++;
                }
            }
        }

        // FISH AND CHIPS STREET FOOD MISSIONS 12
        if (missionSet12 == null)
        {
            // Twelfth pass, reading "FishAndChips_Missions" into missionSet12 with IDs from
            // miss12IDs.
            if (objMissionDict["FishAndChips_Missions"] != null)
            {
                MissionsList = objMissionDict["FishAndChips_Missions"] as List<object>;
            }
            // The length comes from this key's list. For example, 5 items give indices 0 to 4.
            missionSet12 = new Missions12[MissionsList.Count];
            int i = 0;
            if (objMissionDict["FishAndChips_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Only string keys and object values are expected, matching what MiniJSON
					// produces for an object.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                // Requires miss12IDs[i] to exist whenever item i has a title.
                                missionSet12[i].missionIDs = miss12IDs[i];
                                missionSet12[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                missionSet12[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                missionSet12[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                missionSet12[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                // The same long to string to int path as the other numeric fields
                                // applies here.
                                missionSet12[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet12[i] == null)
                                {
                                    missionSet12[i] = new Missions12();
                                }
                                missionSet12[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Next item, next slot in missionSet12.
                    i++;
                }
            }
        }

        // ALPINE STREET FOOD MISSIONS 13
        if (missionSet13 == null)
        {
            // Thirteenth pass, reading "AlpineStreet_Missions" into missionSet13 with IDs from
            // miss13IDs.
            if (objMissionDict["AlpineStreet_Missions"] != null)
            {
                MissionsList = objMissionDict["AlpineStreet_Missions"] as List<object>;
            }
            // Built only while missionSet13 is null, which keeps any earlier Alpine data on
            // repeated calls.
            missionSet13 = new Missions13[MissionsList.Count];
            int i = 0;
            if (objMissionDict["AlpineStreet_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// A non-object item in the Alpine list stops the method before the Tapas set
					// is built.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                // Example: the first Alpine item, at i = 0, receives miss13IDs[0].
                                missionSet13[i].missionIDs = miss13IDs[i];
                                missionSet13[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                missionSet13[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                missionSet13[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                // true or false as an xp value becomes "True" or "False", which
                                // int.Parse rejects.
                                missionSet13[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                missionSet13[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet13[i] == null)
                                {
                                    missionSet13[i] = new Missions13();
                                }
                                missionSet13[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // Moves on to the next Alpine item.
                    i++;
                }
            }
        }

        // TAPAS STREET FOOD MISSIONS 14
        if (missionSet14 == null)
        {
            // Last pass, reading "TapasStreet_Missions" into missionSet14 with IDs from miss14IDs.
            if (objMissionDict["TapasStreet_Missions"] != null)
            {
                MissionsList = objMissionDict["TapasStreet_Missions"] as List<object>;
            }
            // Sized from the Tapas list's count, with one null slot per item until filled.
            missionSet14 = new Missions14[MissionsList.Count];
            int i = 0;
            if (objMissionDict["TapasStreet_Missions"] != null)
            {
                foreach (object item in MissionsList)
                {
					// Each Tapas item must be an object. Its unknown keys are skipped by the
					// switch.
					Dictionary<string, object> dictTalk = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> kvp in dictTalk)
                    {
                        switch (kvp.Key)
                        {
                            case "mission_title":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                // miss14IDs is indexed by i, so it must be at least as long as the
                                // Tapas list for titled items.
                                missionSet14[i].missionIDs = miss14IDs[i];
                                missionSet14[i].title = kvp.Value.ToString();
                                break;
                            case "mission_value":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                missionSet14[i].targetProgress = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_description":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                missionSet14[i].description = kvp.Value.ToString();
                                break;
                            case "mission_xp":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                missionSet14[i].xp = int.Parse(kvp.Value.ToString());
                                break;
                            case "mission_coins":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                missionSet14[i].coins = int.Parse(kvp.Value.ToString());
                                break;
                            case "cheat value":
                                if (missionSet14[i] == null)
                                {
                                    missionSet14[i] = new Missions14();
                                }
                                // Parsed like every other integer field in this method.
                                missionSet14[i].cheatValue = int.Parse(kvp.Value.ToString());
                                break;
                        }
                    }

                    // After the last item, i equals the Tapas count and the method returns with
                    // all fourteen arrays assigned.
                    i++;
                }
            }
        }
    }

}
