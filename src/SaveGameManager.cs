/*
 * Names the PlayerPrefs keys for the game's progress and converts those entries to and from one
 * JSON string. saveGame reads each listed key through the get helpers, wraps the values in
 * StringVals and IntVals pairs inside a ListHolder, and serializes the result with JsonUtility.
 * loadGame parses a string of that shape and writes each pair back through the set helpers. The
 * key constants are shared with the rest of the game, so a key is exported only if saveGame lists
 * it. Strings and ints go in separate lists because each is written back with its own PlayerPrefs
 * setter.
 */
using System.Collections.Generic ;
using UnityEngine ;

public static class SaveGameManager
{
    /// <summary>
    /// Counter keys, saved as ints. Each constant is the exact PlayerPrefs key, so editing a
    /// literal leaves data stored under the old name unread and unexported.
    /// </summary>
    public static string gems = "Gems";
    public static string creepsKilled = "CreepsKilled";
    public static string gainedGold = "GainedGold";
    public static string towersBuild = "Tower_Build";

    /// <summary>
    /// Two int keys per level for levels 1 to 15. saveGame writes 0 for any of them that was never
    /// set.
    /// </summary>
    public static string level1Completed = "Level1_Completed";
    public static string level1Perfect = "Level1_Perfect";
    public static string level2Completed = "Level2_Completed";
    public static string level2Perfect = "Level2_Perfect";
    public static string level3Completed = "Level3_Completed";
    public static string level3Perfect = "Level3_Perfect";
    public static string level4Completed = "Level4_Completed";
    public static string level4Perfect = "Level4_Perfect";
    public static string level5Completed = "Level5_Completed";
    public static string level5Perfect = "Level5_Perfect";
    
	/// <summary>
	/// Levels 6 to 10 follow the same naming pattern: "Level" plus the number, then "_Completed" or
	/// "_Perfect".
	/// </summary>
	public static string level6Completed = "Level6_Completed";
    public static string level6Perfect = "Level6_Perfect";
    public static string level7Completed = "Level7_Completed";
    public static string level7Perfect = "Level7_Perfect";
    public static string level8Completed = "Level8_Completed";
    public static string level8Perfect = "Level8_Perfect";
    public static string level9Completed = "Level9_Completed";
    public static string level9Perfect = "Level9_Perfect";
    public static string level10Completed = "Level10_Completed";
    public static string level10Perfect = "Level10_Perfect";

    
    public static string level11Completed = "Level11_Completed";
    public static string level11Perfect = "Level11_Perfect";
    public static string level12Completed = "Level12_Completed";
    public static string level12Perfect = "Level12_Perfect";
    public static string level13Completed = "Level13_Completed";
    public static string level13Perfect = "Level13_Perfect";
    public static string level14Completed = "Level14_Completed";
    public static string level14Perfect = "Level14_Perfect";
    public static string level15Completed = "Level15_Completed";
    public static string level15Perfect = "Level15_Perfect";

    /// <summary>
    /// Hard-mode keys differ from the normal keys only by the "_HARD" part. For example,
    /// level3HardPerfect is "Level3_HARD_Perfect", so normal and hard progress never share a key.
    /// </summary>
    public static string level1HardCompleted = "Level1_HARD_Completed";
    public static string level1HardPerfect = "Level1_HARD_Perfect";
    public static string level2HardCompleted = "Level2_HARD_Completed";
    public static string level2HardPerfect = "Level2_HARD_Perfect";
    public static string level3HardCompleted = "Level3_HARD_Completed";
    public static string level3HardPerfect = "Level3_HARD_Perfect";
    public static string level4HardCompleted = "Level4_HARD_Completed";
    public static string level4HardPerfect = "Level4_HARD_Perfect";
    public static string level5HardCompleted = "Level5_HARD_Completed";
    public static string level5HardPerfect = "Level5_HARD_Perfect";

    public static string level6HardCompleted = "Level6_HARD_Completed";
    public static string level6HardPerfect = "Level6_HARD_Perfect";
    public static string level7HardCompleted = "Level7_HARD_Completed";
    public static string level7HardPerfect = "Level7_HARD_Perfect";
    public static string level8HardCompleted = "Level8_HARD_Completed";
    public static string level8HardPerfect = "Level8_HARD_Perfect";
    public static string level9HardCompleted = "Level9_HARD_Completed";
    public static string level9HardPerfect = "Level9_HARD_Perfect";
    public static string level10HardCompleted = "Level10_HARD_Completed";
    public static string level10HardPerfect = "Level10_HARD_Perfect";

    public static string level11HardCompleted = "Level11_HARD_Completed";
    public static string level11HardPerfect = "Level11_HARD_Perfect";
    public static string level12HardCompleted = "Level12_HARD_Completed";
    public static string level12HardPerfect = "Level12_HARD_Perfect";
    public static string level13HardCompleted = "Level13_HARD_Completed";
    public static string level13HardPerfect = "Level13_HARD_Perfect";
    public static string level14HardCompleted = "Level14_HARD_Completed";
    public static string level14HardPerfect = "Level14_HARD_Perfect";
    public static string level15HardCompleted = "Level15_HARD_Completed";
    public static string level15HardPerfect = "Level15_HARD_Perfect";

    /// <summary>
    /// Tower keys are numbered in a way that does not follow the field numbering. For example,
    /// woodelfTower2 is "Tower17" and cannonTower1 is "Tower1". Look a key up here rather than
    /// building it from the field name.
    /// </summary>
    public static string woodelfTower1 = "Tower0";
    public static string woodelfTower2 = "Tower17";
    public static string woodelfTower3 = "Tower18";

    public static string cannonTower1 = "Tower1";
    public static string cannonTower2 = "Tower15";
    public static string cannonTower3 = "Tower16";

    public static string damageTower1 = "Tower19";
    public static string damageTower2 = "Tower29";
    public static string damageTower3 = "Tower30";

    /// <summary>
    /// The gold group uses the highest numbers, "Tower34" to "Tower36", even though it is declared
    /// fourth.
    /// </summary>
    public static string goldTower1 = "Tower34";
    public static string goldTower2 = "Tower35";
    public static string goldTower3 = "Tower36";

    public static string pepperTower1 = "Tower20";
    public static string pepperTower2 = "Tower21";
    public static string pepperTower3 = "Tower22";
    
    public static string sniperTower1 = "Tower23";
    public static string sniperTower2 = "Tower24";
    public static string sniperTower3 = "Tower25";
   
    public static string shieldTower1 = "Tower26";
    public static string shieldTower2 = "Tower27";
    public static string shieldTower3 = "Tower28";

    /// <summary>
    /// Each tower key has a companion key formed by appending "_Level". saveGame writes every tower
    /// key directly before its _Level partner.
    /// </summary>
    public static string woodelfTower1_Level = "Tower0_Level";
    public static string woodelfTower2_Level = "Tower17_Level";
    public static string woodelfTower3_Level = "Tower18_Level";

    public static string cannonTower1_Level = "Tower1_Level";
    public static string cannonTower2_Level = "Tower15_Level";
    public static string cannonTower3_Level = "Tower16_Level";
   
    public static string damageTower1_Level = "Tower19_Level";
    public static string damageTower2_Level = "Tower29_Level";
    public static string damageTower3_Level = "Tower30_Level";

    public static string goldTower1_Level = "Tower34_Level";
    public static string goldTower2_Level = "Tower35_Level";
    public static string goldTower3_Level = "Tower36_Level";

    public static string pepperTower1_Level = "Tower20_Level";
    public static string pepperTower2_Level = "Tower21_Level";
    public static string pepperTower3_Level = "Tower22_Level";
   
    public static string sniperTower1_Level = "Tower23_Level";
    public static string sniperTower2_Level = "Tower24_Level";
    public static string sniperTower3_Level = "Tower25_Level";
    
    public static string shieldTower1_Level = "Tower26_Level";
    public static string shieldTower2_Level = "Tower27_Level";
    public static string shieldTower3_Level = "Tower28_Level";
    
    /// <summary>
    /// Same literal that Loading reads and seeds straight through PlayerPrefs, so the two must stay
    /// identical. It is the only key exported as a string.
    /// </summary>
    public static string showAds = "showAds";

    /// <summary>
    /// Root object passed to JsonUtility. Its two list fields become the "stringValues" and
    /// "intValues" arrays in the JSON, so renaming either field changes the format and stops
    /// loadGame from reading strings saved earlier.
    /// </summary>
    [System.Serializable]
    public class ListHolder
    {
        [SerializeField]
        public List<StringVals> stringValues = new List<StringVals>();

        [SerializeField]
        public List<IntVals> intValues = new List<IntVals>();

        /// <summary>
        /// Stores the two lists passed in rather than copying them, so saveGame hands over
        /// ownership of the lists it just built.
        /// </summary>
        public ListHolder(List<StringVals> stringValues, List<IntVals> intValues)
        {
            this.stringValues = stringValues;
            this.intValues = intValues;
        }
    }


    /// <summary>
    /// One key with a string value. JsonUtility cannot serialize a Dictionary, so key/value data is
    /// kept as lists of small [Serializable] classes whose fields Key and Value appear by name in
    /// the JSON.
    /// </summary>
    [System.Serializable]
    public class StringVals
    {
        [SerializeField]
        public string Key;

        [SerializeField]
        public string Value;
    }

    /// <summary>
    /// Int counterpart of StringVals, used for every numeric key.
    /// </summary>
    [System.Serializable]
    public class IntVals
    {
        [SerializeField]
        public string Key;

        [SerializeField]
        public int Value;
    }

    /// <summary>
    /// Snapshots the listed keys into JSON without changing PlayerPrefs. Absent keys are not
    /// skipped: getIntValue gives 0 and getStringValue an empty string. The output therefore always
    /// holds 1 string pair and 106 int pairs in this fixed order, for example
    /// {"stringValues":[{"Key":"showAds","Value":"true"}],"intValues":[{"Key":"Gems","Value":0},...]}.
    /// </summary>
    public static string saveGame()
	{
        List<StringVals> stringVals = new List<StringVals>();
        List<IntVals> intVals = new List<IntVals>();

        // showAds goes in the string list because Loading stores it with SetString. An absent key
        // is saved as an empty string.
        stringVals.Add(new StringVals { Key = showAds, Value = getStringValue(showAds) });

        // The four totals come first. Order has no effect on loading, since loadGame writes each
        // pair by its key.
        intVals.Add(new IntVals { Key = gems, Value = getIntValue(gems) });
        intVals.Add(new IntVals { Key = creepsKilled, Value = getIntValue(creepsKilled) });
        intVals.Add(new IntVals { Key = gainedGold, Value = getIntValue(gainedGold) });
        intVals.Add(new IntVals { Key = towersBuild, Value = getIntValue(towersBuild) });

        // Normal levels 1 to 15, with Completed before Perfect for each level: 30 pairs.
        intVals.Add(new IntVals { Key = level1Completed, Value = getIntValue(level1Completed) });
        intVals.Add(new IntVals { Key = level1Perfect, Value = getIntValue(level1Perfect) });
        intVals.Add(new IntVals { Key = level2Completed, Value = getIntValue(level2Completed) });
        intVals.Add(new IntVals { Key = level2Perfect, Value = getIntValue(level2Perfect) });
        intVals.Add(new IntVals { Key = level3Completed, Value = getIntValue(level3Completed) });
        intVals.Add(new IntVals { Key = level3Perfect, Value = getIntValue(level3Perfect) });
        intVals.Add(new IntVals { Key = level4Completed, Value = getIntValue(level4Completed) });
        intVals.Add(new IntVals { Key = level4Perfect, Value = getIntValue(level4Perfect) });
        intVals.Add(new IntVals { Key = level5Completed, Value = getIntValue(level5Completed) });
        intVals.Add(new IntVals { Key = level5Perfect, Value = getIntValue(level5Perfect) });
 		
 		intVals.Add(new IntVals { Key = level6Completed, Value = getIntValue(level6Completed) });
        intVals.Add(new IntVals { Key = level6Perfect, Value = getIntValue(level6Perfect) });
        intVals.Add(new IntVals { Key = level7Completed, Value = getIntValue(level7Completed) });
        intVals.Add(new IntVals { Key = level7Perfect, Value = getIntValue(level7Perfect) });
        intVals.Add(new IntVals { Key = level8Completed, Value = getIntValue(level8Completed) });
        intVals.Add(new IntVals { Key = level8Perfect, Value = getIntValue(level8Perfect) });
        intVals.Add(new IntVals { Key = level9Completed, Value = getIntValue(level9Completed) });
        intVals.Add(new IntVals { Key = level9Perfect, Value = getIntValue(level9Perfect) });
        intVals.Add(new IntVals { Key = level10Completed, Value = getIntValue(level10Completed) });
        intVals.Add(new IntVals { Key = level10Perfect, Value = getIntValue(level10Perfect) });
        
        
        intVals.Add(new IntVals { Key = level11Completed, Value = getIntValue(level11Completed) });
        intVals.Add(new IntVals { Key = level11Perfect, Value = getIntValue(level11Perfect) });
        intVals.Add(new IntVals { Key = level12Completed, Value = getIntValue(level12Completed) });
        intVals.Add(new IntVals { Key = level12Perfect, Value = getIntValue(level12Perfect) });
        intVals.Add(new IntVals { Key = level13Completed, Value = getIntValue(level13Completed) });
        intVals.Add(new IntVals { Key = level13Perfect, Value = getIntValue(level13Perfect) });
        intVals.Add(new IntVals { Key = level14Completed, Value = getIntValue(level14Completed) });
        intVals.Add(new IntVals { Key = level14Perfect, Value = getIntValue(level14Perfect) });
        intVals.Add(new IntVals { Key = level15Completed, Value = getIntValue(level15Completed) });
        intVals.Add(new IntVals { Key = level15Perfect, Value = getIntValue(level15Perfect) });
       
       

        // Hard levels 1 to 15 in the same order: 30 more pairs.
        intVals.Add(new IntVals { Key = level1HardCompleted, Value = getIntValue(level1HardCompleted) });
        intVals.Add(new IntVals { Key = level1HardPerfect, Value = getIntValue(level1HardPerfect) });
        intVals.Add(new IntVals { Key = level2HardCompleted, Value = getIntValue(level2HardCompleted) });
        intVals.Add(new IntVals { Key = level2HardPerfect, Value = getIntValue(level2HardPerfect) });
        intVals.Add(new IntVals { Key = level3HardCompleted, Value = getIntValue(level3HardCompleted) });
        intVals.Add(new IntVals { Key = level3HardPerfect, Value = getIntValue(level3HardPerfect) });
        intVals.Add(new IntVals { Key = level4HardCompleted, Value = getIntValue(level4HardCompleted) });
        intVals.Add(new IntVals { Key = level4HardPerfect, Value = getIntValue(level4HardPerfect) });
        intVals.Add(new IntVals { Key = level5HardCompleted, Value = getIntValue(level5HardCompleted) });
        intVals.Add(new IntVals { Key = level5HardPerfect, Value = getIntValue(level5HardPerfect) });    

        intVals.Add(new IntVals { Key = level6HardCompleted, Value = getIntValue(level6HardCompleted) });
        intVals.Add(new IntVals { Key = level6HardPerfect, Value = getIntValue(level6HardPerfect) });
        intVals.Add(new IntVals { Key = level7HardCompleted, Value = getIntValue(level7HardCompleted) });
        intVals.Add(new IntVals { Key = level7HardPerfect, Value = getIntValue(level7HardPerfect) });
        intVals.Add(new IntVals { Key = level8HardCompleted, Value = getIntValue(level8HardCompleted) });
        intVals.Add(new IntVals { Key = level8HardPerfect, Value = getIntValue(level8HardPerfect) });
        intVals.Add(new IntVals { Key = level9HardCompleted, Value = getIntValue(level9HardCompleted) });
        intVals.Add(new IntVals { Key = level9HardPerfect, Value = getIntValue(level9HardPerfect) });
        intVals.Add(new IntVals { Key = level10HardCompleted, Value = getIntValue(level10HardCompleted) });
        intVals.Add(new IntVals { Key = level10HardPerfect, Value = getIntValue(level10HardPerfect) });  
        
        intVals.Add(new IntVals { Key = level11HardCompleted, Value = getIntValue(level11HardCompleted) });
        intVals.Add(new IntVals { Key = level11HardPerfect, Value = getIntValue(level11HardPerfect) });
        intVals.Add(new IntVals { Key = level12HardCompleted, Value = getIntValue(level12HardCompleted) });
        intVals.Add(new IntVals { Key = level12HardPerfect, Value = getIntValue(level12HardPerfect) });
        intVals.Add(new IntVals { Key = level13HardCompleted, Value = getIntValue(level13HardCompleted) });
        intVals.Add(new IntVals { Key = level13HardPerfect, Value = getIntValue(level13HardPerfect) });
        intVals.Add(new IntVals { Key = level14HardCompleted, Value = getIntValue(level14HardCompleted) });
        intVals.Add(new IntVals { Key = level14HardPerfect, Value = getIntValue(level14HardPerfect) });  
        intVals.Add(new IntVals { Key = level15HardCompleted, Value = getIntValue(level15HardCompleted) });
        intVals.Add(new IntVals { Key = level15HardPerfect, Value = getIntValue(level15HardPerfect) });
        
        



        // Seven tower groups of three keys, each followed by its _Level key: 42 pairs. A tower
        // added to the fields above is not exported until it is also added here.
        intVals.Add(new IntVals { Key = woodelfTower1, Value = getIntValue(woodelfTower1) });
        intVals.Add(new IntVals { Key = woodelfTower1_Level, Value = getIntValue(woodelfTower1_Level) });
        intVals.Add(new IntVals { Key = woodelfTower2, Value = getIntValue(woodelfTower2) });
        intVals.Add(new IntVals { Key = woodelfTower2_Level, Value = getIntValue(woodelfTower2_Level) });
        intVals.Add(new IntVals { Key = woodelfTower3, Value = getIntValue(woodelfTower3) });
        intVals.Add(new IntVals { Key = woodelfTower3_Level, Value = getIntValue(woodelfTower3_Level) });

        intVals.Add(new IntVals { Key = cannonTower1, Value = getIntValue(cannonTower1) });
        intVals.Add(new IntVals { Key = cannonTower1_Level, Value = getIntValue(cannonTower1_Level) });
        intVals.Add(new IntVals { Key = cannonTower2, Value = getIntValue(cannonTower2) });
        intVals.Add(new IntVals { Key = cannonTower2_Level, Value = getIntValue(cannonTower2_Level) });
        intVals.Add(new IntVals { Key = cannonTower3, Value = getIntValue(cannonTower3) });
        intVals.Add(new IntVals { Key = cannonTower3_Level, Value = getIntValue(cannonTower3_Level) });

        intVals.Add(new IntVals { Key = damageTower1, Value = getIntValue(damageTower1) });
        intVals.Add(new IntVals { Key = damageTower1_Level, Value = getIntValue(damageTower1_Level) });
        intVals.Add(new IntVals { Key = damageTower2, Value = getIntValue(damageTower2) });
        intVals.Add(new IntVals { Key = damageTower2_Level, Value = getIntValue(damageTower2_Level) });
        intVals.Add(new IntVals { Key = damageTower3, Value = getIntValue(damageTower3) });
        intVals.Add(new IntVals { Key = damageTower3_Level, Value = getIntValue(damageTower3_Level) });

        intVals.Add(new IntVals { Key = goldTower1, Value = getIntValue(goldTower1) });
        intVals.Add(new IntVals { Key = goldTower1_Level, Value = getIntValue(goldTower1_Level) });
        intVals.Add(new IntVals { Key = goldTower2, Value = getIntValue(goldTower2) });
        intVals.Add(new IntVals { Key = goldTower2_Level, Value = getIntValue(goldTower2_Level) });
        intVals.Add(new IntVals { Key = goldTower3, Value = getIntValue(goldTower3) });
        intVals.Add(new IntVals { Key = goldTower3_Level, Value = getIntValue(goldTower3_Level) });

        intVals.Add(new IntVals { Key = pepperTower1, Value = getIntValue(pepperTower1) });
        intVals.Add(new IntVals { Key = pepperTower1_Level, Value = getIntValue(pepperTower1_Level) });
        intVals.Add(new IntVals { Key = pepperTower2, Value = getIntValue(pepperTower2) });
        intVals.Add(new IntVals { Key = pepperTower2_Level, Value = getIntValue(pepperTower2_Level) });
        intVals.Add(new IntVals { Key = pepperTower3, Value = getIntValue(pepperTower3) });
        intVals.Add(new IntVals { Key = pepperTower3_Level, Value = getIntValue(pepperTower3_Level) });

        intVals.Add(new IntVals { Key = sniperTower1, Value = getIntValue(sniperTower1) });
        intVals.Add(new IntVals { Key = sniperTower1_Level, Value = getIntValue(sniperTower1_Level) });
        intVals.Add(new IntVals { Key = sniperTower2, Value = getIntValue(sniperTower2) });
        intVals.Add(new IntVals { Key = sniperTower2_Level, Value = getIntValue(sniperTower2_Level) });
        intVals.Add(new IntVals { Key = sniperTower3, Value = getIntValue(sniperTower3) });
        intVals.Add(new IntVals { Key = sniperTower3_Level, Value = getIntValue(sniperTower3_Level) });

        intVals.Add(new IntVals { Key = shieldTower1, Value = getIntValue(shieldTower1) });
        intVals.Add(new IntVals { Key = shieldTower1_Level, Value = getIntValue(shieldTower1_Level) });
        intVals.Add(new IntVals { Key = shieldTower2, Value = getIntValue(shieldTower2) });
        intVals.Add(new IntVals { Key = shieldTower2_Level, Value = getIntValue(shieldTower2_Level) });
        intVals.Add(new IntVals { Key = shieldTower3, Value = getIntValue(shieldTower3) });
        intVals.Add(new IntVals { Key = shieldTower3_Level, Value = getIntValue(shieldTower3_Level) });

        // Both lists go into one object because JsonUtility serializes a single root object, not a
        // bare list.
        ListHolder holder = new ListHolder(stringVals,intVals);

        // Without prettyPrint, ToJson produces compact single-line JSON.
        return JsonUtility.ToJson(holder);
    }

    /// <summary>
    /// Writes back every pair found in the JSON, whether or not saveGame lists its key, and leaves
    /// keys the JSON does not mention unchanged. saveGame exports absent keys as 0 or "", so a
    /// round trip creates them. For example, a save taken before showAds existed restores it as "".
    /// Loading's HasKey check then no longer seeds "true", and since "" is not "true" the ad branch
    /// is skipped.
    /// </summary>
    static public void loadGame(string jSonArray)
    {
        // The text must have ListHolder's shape: two arrays of objects with Key and Value fields.
        ListHolder myObject = JsonUtility.FromJson<ListHolder>(jSonArray);

        // Strings are applied before ints. If one key appears in both lists, the int write comes
        // last. Within a list, a repeated key ends with the value of its last pair.
        foreach (StringVals item in myObject.stringValues)
        {
            setStringValue(item.Key, item.Value);
        }
        foreach (IntVals item in myObject.intValues)
        {
            setIntValue(item.Key, item.Value);
        }

    }

    /// <summary>
    /// Returns 0 for an absent key, so an unset counter or flag reads the same as one stored as 0.
    /// saveGame depends on this to fill every int pair.
    /// </summary>
    public static int getIntValue(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns string.Empty for an absent key. That is the value saveGame exports for a missing
    /// showAds.
    /// </summary>
    public static string getStringValue(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Float reader with the same absent-key default of 0. saveGame stores no float keys, so values
    /// read through it are not part of the JSON.
    /// </summary>
    public static float getFloatValue(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        else
        {
            return 0;
        }
    }


    /// <summary>
    /// Overwrites any existing entry under key. loadGame writes every int pair through this method.
    /// </summary>
    public static void setIntValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// String counterpart used by loadGame for the stringValues list.
    /// </summary>
    public static void setStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

  
}
