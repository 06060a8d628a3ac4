/*
 * Holds the career level layouts, the endless customer stream for level 100 and several persisted
 * player settings, all reached through a static INSTANCE. Start fills INSTANCE, builds each
 * level's ArrayList of CustomerData through createCustomer, writes default settings on the first
 * run and then loads the settings from PlayerPrefs. createCustomer derives every customer's
 * waiting time from burgerTime, levelTimeMultiplier and Core.JUNIOR. createNextCustomer keeps
 * appending waves of three customers to level100, picking burger types through getBurgerType and
 * randomBurgerType. The static getters, the star save and load methods and showFullBanner read or
 * change this shared state, so Start must run before any of them touch INSTANCE.
 */
using UnityEngine;
using System.Collections;

public class LevelsData {

    /// <summary>
    /// Assigned only in Start. Every static method here that reads level data or calls reset
    /// dereferences it, so calling one before Start throws a NullReferenceException.
    /// </summary>
    public static LevelsData INSTANCE;

    /// <summary>
    /// Each levelN list holds CustomerData objects in the order createCustomer appended them. Start
    /// builds the career lists once and nothing here changes them afterwards.
    /// </summary>
    public ArrayList level1;
    public ArrayList level2;

    public ArrayList level3;

    public ArrayList level4;

    public ArrayList level5;

    public ArrayList level6;

    public ArrayList level7;

    public ArrayList level8;

    public ArrayList level9;

    public ArrayList level10;

    public ArrayList level11;

    public ArrayList level12;

    public ArrayList level13;

    public ArrayList level14;

    public ArrayList level15;

    public ArrayList level16;

    public ArrayList level17;

    public ArrayList level18;

    /// <summary>
    /// Seeded with three customers by createLevel100, then grown by three more on every
    /// createNextCustomer call.
    /// </summary>
    public ArrayList level100;

    /// <summary>
    /// Static mirrors of PlayerPrefs values. Start replaces these initial values with stored ones,
    /// and the set methods write both the field and the preference.
    /// </summary>
    public static float effectVolume = 1f;

    public static float soundVolume = 1f;

    public static bool vibration = true;

    /// <summary>
    /// Set to true only when showFullBanner returns true. Nothing in this class sets it back to
    /// false.
    /// </summary>
    public static bool bannerShow = false;


    /// <summary>
    /// Counts showFullBanner calls since the last true result. It is stored under "fullBanner"
    /// after every call, so the count carries across sessions.
    /// </summary>
    public static int fullBanner; 

    /// <summary>
    /// True until the first showFullBanner call in a session clears it. That first call cannot
    /// return true even if the stored count is already 3 or more.
    /// </summary>
    public static bool firstBannerShow = true;

    /// <summary>
    /// Read position in freeBurgerTypes for createNextCustomer's repeating waves. reset does not
    /// touch it, so the cycle continues from where it stopped.
    /// </summary>
    private int lastBurgerType;

    /// <summary>
    /// Index 0 is level 1 (saveStars writes it as "L1"). An entry equal to 10 is skipped by
    /// getLevelsStars. Index 18 is never saved or loaded, so it keeps its initial 10.
    /// </summary>
    public static int[] levelStars = new int[]{ 0, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    /// <summary>
    /// Indexed by levelId - 1 for levels 1 to 18 by getLevelTime, which handles level 100 and
    /// levelId above 18 before reaching this array.
    /// </summary>
    private int[] levelTime = new int[]{ 2000, 3000, 3000, 2500, 3000, 2600, 2600, 3000,
		3400, 3000, 3700, 3700, 4100, 4400, 4300, 4600, 4800, 5000 };

    /// <summary>
    /// Used by createCustomer as burgerTime * multiplier / 2. Level 1 therefore doubles the base
    /// time, levels 2 and 3 give 1.5 times it, and level 4 onward keep it unchanged.
    /// </summary>
    private int[] levelTimeMultiplier = new int[]{ 4, 3, 3, 2, 2, 2, 2, 2, 
		2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

    /// <summary>
    /// Returned by getLevelPrice for levelId 1 to 18 through index levelId - 1. For example, level
    /// 5 returns 26.
    /// </summary>
    private int[] levelAim = new int[]{ 4, 12, 16, 24, 26, 32, 36, 40, 44, 48, 52, 56, 60, 64, 68, 72, 76, 80 };

    /// <summary>
    /// Base waiting time per burger type, indexed by burgetType - 1. Any burger type passed to
    /// createCustomer must therefore be at least 1 and fall inside this array.
    /// </summary>
    private int[] burgerTime = new int[]{ 700, 700, 700, 700, 700, 1200, 1000, 1200, 1200, 1200, 1200, 1200, 1200,
        1200, 1200, 1200, 1000, 1200, 1200,
        1200, 1200, 1200, 1200, 1200, 1200,
        1200, 1200, 1200, 1200, 1200, 1200,
        1200, 1200, 1200, 1200, 1200, 1200,
        1200, 1200, 1200, 1200, 1200, 1200,
        1200, 1200, 1200, 1200, 1200, 1200,
        1200};

    /// <summary>
    /// Starts at the same value that reset restores. createNextCustomer increments it before
    /// comparing, so the first wave after a start or a reset sees 15.
    /// </summary>
    private int freeCustomerCount = 14;

    /// <summary>
    /// Tier numbers that getBurgerType turns into burger-type ranges. The repeating branch of
    /// createNextCustomer reads them in order and wraps around at the end.
    /// </summary>
    private int[] freeBurgerTypes = new int[]{ 1, 2, 3, 2, 1, 1, 4, 2, 1, 5, 1, 1, 3, 4, 2, 1, 2, 5, 2, 1 };
    // Use this for initialization
    public void Start() {
		// Set before building the levels so that INSTANCE is available as soon as Start finishes.
		// All level lists are built before any settings are read.
		INSTANCE = this;
		createLevel1 ();
		createLevel2 ();
		createLevel3 ();
		createLevel4 ();
		createLevel5 ();
		createLevel6 ();
		createLevel7 ();
		createLevel8 ();
		createLevel9 ();
		createLevel10 ();
		createLevel11 ();
		createLevel12 ();
		createLevel13 ();
		createLevel14 ();
		createLevel15 ();
		createLevel16 ();
		createLevel17 ();
		createLevel18 ();
		// Uses Random, so the three level-100 seed customers after the first change from run to
		// run.
		createLevel100 ();
		// PlayerPrefs returns 0 for missing keys. Without this block a fresh install would load
		// both volumes as 0 and vibration as off. The "vergi" flag makes the defaults get written
		// only once.
		if (PlayerPrefs.GetInt ("vergi") == 0) {
			PlayerPrefs.SetInt ("vergi", 1);
			setEffectVolume (1f);
            setSoundVolume(1f);
            setVibration(true);
 
            PlayerPrefs.SetInt("fullBanner", 0);

		}
		// These loads run after the first-run block, so on a fresh install they read back the 1f
		// and true values just written.
		loadEffectVolume ();
        loadSoundVolume();
        loadVibration();


        // Restores the banner counter saved by showFullBanner, or the 0 written on the first run.
        fullBanner = PlayerPrefs.GetInt("fullBanner");

        Debug.Log("fullBanner " + fullBanner);
    }

	/// <summary>
	/// Arguments are targetX, startTime, burger type, target list and levelId. Level 1 uses only
	/// burger type 1, so each of its 11 customers waits 700 * 4 / 2 = 1400 unless Core.JUNIOR is
	/// set.
	/// </summary>
	private void createLevel1(){
		level1 = new ArrayList ();
        createCustomer (1,1,  1, level1,1);
        createCustomer (2, 1200, 1, level1, 1);
        createCustomer (0, 1800, 1, level1, 1);
		createCustomer (1, 100,  1, level1, 1);
		createCustomer (2, 100,  1, level1, 1);
		createCustomer (0, 100,  1, level1, 1);
		createCustomer (1, 10, 1, level1, 1);
		createCustomer (2, 10, 1, level1, 1);
		createCustomer (0, 10, 1, level1, 1);
		createCustomer (1, 10, 1, level1, 1);
		createCustomer (2, 10, 1, level1, 1);
	}

	/// <summary>
	/// With levelTimeMultiplier 3, a type 1 customer here waits 700 * 3 / 2 = 1050. Integer
	/// division drops any fraction.
	/// </summary>
	private void createLevel2(){
		level2 = new ArrayList ();
        createCustomer(2, 1, 1, level2, 2);
        createCustomer(0, 150, 1, level2, 2);
        createCustomer(1, 900, 1, level2, 2);
		createCustomer (2, 100,  1, level2, 2);
		createCustomer (0, 100,  1, level2, 2);
		createCustomer (1, 100,  1, level2, 2);
		createCustomer (2, 100,  1, level2, 2);
		createCustomer (0, 100,  1, level2, 2);
		createCustomer (1, 100,  1, level2, 2);
		createCustomer (2, 100,  1, level2, 2);
		createCustomer (0, 100,  1, level2, 2);
		createCustomer (1, 100,  1, level2, 2);
		createCustomer (2, 100,  1, level2, 2);
	}


	/// <summary>
	/// Worked waiting times for level 3 (multiplier 3): type 7 reads burgerTime[6] = 1000 and gives
	/// 1500; type 17 reads burgerTime[16] = 1200 and gives 1800; type 5 gives 1050.
	/// </summary>
	private void createLevel3(){
		level3 = new ArrayList ();
        createCustomer(0, 1, 7, level3, 3);
        createCustomer(2, 100, 5, level3, 3);
        createCustomer(1, 600, 1, level3, 3);
        createCustomer(2, 100, 17, level3, 3);
		createCustomer (0, 100,  1, level3, 3);
		createCustomer (2, 100,  1, level3, 3);
		createCustomer ( 1, 100,  7, level3, 3);
		createCustomer (2, 100,  1, level3, 3);
        createCustomer(0, 100, 7, level3, 3);
        createCustomer(1, 100, 1, level3, 3);
        createCustomer (2, 100,  1, level3, 3);
		createCustomer (0, 100,  1, level3, 3);
		createCustomer (1, 100,  1, level3, 3);
		createCustomer (0, 100,  7, level3, 3);
		createCustomer (1, 100,  1, level3, 3);
		createCustomer (2, 100,  1, level3, 3);
		createCustomer ( 0, 100,  7, level3, 3);
		createCustomer ( 1, 100,  1, level3, 3);
		createCustomer ( 2, 100,  1, level3, 3);
	}


	/// <summary>
	/// From level 4 on, the multiplier is 2, so each customer's waiting time equals burgerTime for
	/// its type. For example, type 17 waits 1200.
	/// </summary>
	private void createLevel4(){
		level4 = new ArrayList ();
        createCustomer(0, 1, 7, level4, 4);
        createCustomer(1, 300, 1, level4, 4);
        createCustomer(2, 650, 1, level4, 4);
        createCustomer(1, 100, 7, level4, 4);
        createCustomer(0, 100, 17, level4, 4);
        createCustomer(1, 100, 1, level4, 4);
        createCustomer(2, 100, 1, level4, 4);
        createCustomer(0, 100, 5, level4, 4);
        createCustomer(1, 100, 7, level4, 4);
		createCustomer (2, 100,  1, level4, 4);
		createCustomer (0, 100,  1, level4, 4);
		createCustomer (0, 100,  5, level4, 4);
		createCustomer (1, 100,  7, level4, 4);
		createCustomer (2, 100,  1, level4, 4);
		createCustomer ( 0, 100,  5, level4, 4);
		createCustomer ( 1, 100,  7, level4, 4);
		createCustomer ( 2, 100,  1, level4, 4);
	}

	/// <summary>
	/// Level 5 mixes types 1, 5, 7 and 17, cycling targetX through 0, 1 and 2 in most steps.
	/// </summary>
	private void createLevel5(){
		level5 = new ArrayList ();
        createCustomer(0, 10, 1, level5, 5);
        createCustomer(1, 10, 1, level5, 5);
        createCustomer(2, 300, 7, level5, 5);
        createCustomer(0, 100, 7, level5, 5);
        createCustomer(2, 100, 5, level5, 5);
        createCustomer(1, 100, 5, level5, 5);
        createCustomer(0, 100, 1, level5, 5);
        createCustomer(1, 100, 1, level5, 5);
        createCustomer(2, 100, 7, level5, 5);
        createCustomer(0, 100, 17, level5, 5);
        createCustomer(1, 100, 1, level5, 5);
        createCustomer(0, 100, 5, level5, 5);
        createCustomer(0, 100, 1, level5, 5);
        createCustomer(1, 100, 1, level5, 5);
        createCustomer(2, 100, 7, level5, 5);
        createCustomer(0, 100, 1, level5, 5);
        createCustomer(1, 100, 1, level5, 5);
        createCustomer(2, 100, 7, level5, 5); 
	}


	/// <summary>
	/// Only the first customers use larger start times (300 and 400). After them, each customer
	/// follows at 100.
	/// </summary>
	private void createLevel6(){
		level6 = new ArrayList ();
        createCustomer(0, 10, 1, level6, 6);
        createCustomer(1, 10, 1, level6, 6);
        createCustomer(2, 300, 5, level6, 6);
        createCustomer(1, 400, 1, level6, 6);
        createCustomer(0, 100, 1, level6, 6);
        createCustomer(2, 100, 7, level6, 6);
        createCustomer(0, 100, 7, level6, 6);
        createCustomer(1, 100, 7, level6, 6);
        createCustomer(2, 100, 17, level6, 6);
        createCustomer(0, 100, 17, level6, 6);
        createCustomer(1, 100, 1, level6, 6);
        createCustomer(2, 100, 5, level6, 6);
	}

	/// <summary>
	/// Adds types 2 and 12 to the mix used by earlier levels. With multiplier 2, type 12 waits
	/// burgerTime[11] = 1200.
	/// </summary>
	private void createLevel7(){
		level7 = new ArrayList ();
        createCustomer(0, 10, 7, level7, 7);
        createCustomer(1, 200, 5, level7, 7);
        createCustomer(2, 300, 1, level7, 7);
        createCustomer(0, 700, 2, level7, 7);
        createCustomer(1, 100, 1, level7, 7);
        createCustomer(2, 100, 12, level7, 7);
        createCustomer(0, 100, 7, level7, 7);
        createCustomer(1, 100, 1, level7, 7);
        createCustomer(2, 100, 17, level7, 7);
        createCustomer(0, 100, 2, level7, 7);
        createCustomer(1, 100, 5, level7, 7);
        createCustomer(2, 100, 7, level7, 7);
        createCustomer(0, 100, 7, level7, 7); 
	}

	/// <summary>
	/// Extends the level 7 pattern to 21 customers and adds types 8 and 15.
	/// </summary>
	private void createLevel8(){
		level8 = new ArrayList ();
        createCustomer(0, 10, 7, level8, 8);
        createCustomer(1, 200, 5, level8, 8);
        createCustomer(2, 300, 1, level8, 8);
        createCustomer(0, 700, 2, level8, 8);
        createCustomer(1, 100, 1, level8, 8);
        createCustomer(2, 100, 17, level8, 8);
        createCustomer(0, 100, 8, level8, 8);
        createCustomer(1, 100, 1, level8, 8);
        createCustomer(2, 100, 17, level8, 8);
        createCustomer(0, 100, 2, level8, 8);
        createCustomer(1, 100, 12, level8, 8);
        createCustomer(2, 100, 8, level8, 8);
        createCustomer(0, 100, 2, level8, 8);
        createCustomer(1, 100, 5, level8, 8);
        createCustomer(2, 100, 1, level8, 8);
        createCustomer(0, 100, 8, level8, 8);
        createCustomer(1, 100, 12, level8, 8);
        createCustomer(2, 100, 7, level8, 8);
        createCustomer(0, 100, 15, level8, 8);
        createCustomer(1, 100, 5, level8, 8);
        createCustomer(2, 100, 7, level8, 8);
	}

	/// <summary>
	/// Every burger type used here is within burgerTime. The largest, 17, reads index 16.
	/// </summary>
	private void createLevel9(){
		level9 = new ArrayList ();
        createCustomer(0, 10, 7, level9, 9);
        createCustomer(1, 200, 6, level9, 9);
        createCustomer(2, 300, 1, level9, 9);
        createCustomer(0, 700, 2, level9, 9);
        createCustomer(1, 100, 1, level9, 9);
        createCustomer(2, 100, 17, level9, 9);
        createCustomer(0, 100, 8, level9, 9);
        createCustomer(1, 100, 1, level9, 9);
        createCustomer(2, 100, 17, level9, 9);
        createCustomer(0, 100, 6, level9, 9);
        createCustomer(1, 100, 12, level9, 9);
        createCustomer(2, 100, 8, level9, 9);
        createCustomer(0, 100, 2, level9, 9);
        createCustomer(1, 100, 5, level9, 9);
        createCustomer(2, 100, 16, level9, 9);
        createCustomer(0, 100, 8, level9, 9);
        createCustomer(1, 100, 12, level9, 9);
        createCustomer(2, 100, 7, level9, 9);
        createCustomer(0, 100, 15, level9, 9);
        createCustomer(1, 100, 5, level9, 9);
        createCustomer(2, 100, 7, level9, 9);
        createCustomer(0, 100, 2, level9, 9);
        createCustomer(1, 100, 5, level9, 9);
        createCustomer(2, 100, 1, level9, 9);
        createCustomer(0, 100, 8, level9, 9);
        createCustomer(1, 100, 16, level9, 9);
        createCustomer(2, 100, 7, level9, 9);
        createCustomer(0, 100, 15, level9, 9);
        createCustomer(1, 100, 5, level9, 9);
        createCustomer(2, 100, 7, level9, 9); 
	}

	/// <summary>
	/// Introduces types 21 and 25. Type 25 reads burgerTime[24] = 1200.
	/// </summary>
	private void createLevel10(){
		level10 = new ArrayList ();
        createCustomer(0, 10, 7, level10, 10);
        createCustomer(1, 200, 6, level10, 10);
        createCustomer(2, 300, 1, level10, 10);
        createCustomer(0, 700, 2, level10, 10);
        createCustomer(1, 100, 1, level10, 10);
        createCustomer(2, 100, 25, level10, 10);
        createCustomer(0, 100, 16, level10, 10);
        createCustomer(1, 100, 1, level10, 10);
        createCustomer(2, 100, 17, level10, 10);
        createCustomer(0, 100, 6, level10, 10);
        createCustomer(1, 100, 21, level10, 10);
        createCustomer(2, 100, 8, level10, 10);
        createCustomer(0, 100, 6, level10, 10);
        createCustomer(1, 100, 5, level10, 10);
        createCustomer(2, 100, 16, level10, 10);
        createCustomer(0, 100, 8, level10, 10);
        createCustomer(1, 100, 12, level10, 10);
        createCustomer(2, 100, 7, level10, 10);
        createCustomer(0, 100, 15, level10, 10);
        createCustomer(1, 100, 5, level10, 10);
        createCustomer(2, 100, 7, level10, 10);
        createCustomer(0, 100, 21, level10, 10);
        createCustomer(1, 100, 5, level10, 10);
        createCustomer(2, 100, 1, level10, 10);
        createCustomer(0, 100, 8, level10, 10);
        createCustomer(1, 100, 16, level10, 10);
        createCustomer(2, 100, 7, level10, 10);
        createCustomer(0, 100, 15, level10, 10);
        createCustomer(1, 100, 5, level10, 10);
        createCustomer(2, 100, 7, level10, 10);
    }

	/// <summary>
	/// Builds the same customer sequence as level 10. Because both levels have multiplier 2, the
	/// waiting times match too. The levels differ only through levelTime (3700 vs 3000) and
	/// levelAim (52 vs 48).
	/// </summary>
	private void createLevel11(){
		level11 = new ArrayList ();
        createCustomer(0, 10, 7, level11, 11);
        createCustomer(1, 200, 6, level11, 11);
        createCustomer(2, 300, 1, level11, 11);
        createCustomer(0, 700, 2, level11, 11);
        createCustomer(1, 100, 1, level11, 11);
        createCustomer(2, 100, 25, level11, 11);
        createCustomer(0, 100, 16, level11, 11);
        createCustomer(1, 100, 1, level11, 11);
        createCustomer(2, 100, 17, level11, 11);
        createCustomer(0, 100, 6, level11, 11);
        createCustomer(1, 100, 21, level11, 11);
        createCustomer(2, 100, 8, level11, 11);
        createCustomer(0, 100, 6, level11, 11);
        createCustomer(1, 100, 5, level11, 11);
        createCustomer(2, 100, 16, level11, 11);
        createCustomer(0, 100, 8, level11, 11);
        createCustomer(1, 100, 12, level11, 11);
        createCustomer(2, 100, 7, level11, 11);
        createCustomer(0, 100, 15, level11, 11);
        createCustomer(1, 100, 5, level11, 11);
        createCustomer(2, 100, 7, level11, 11);
        createCustomer(0, 100, 21, level11, 11);
        createCustomer(1, 100, 5, level11, 11);
        createCustomer(2, 100, 1, level11, 11);
        createCustomer(0, 100, 8, level11, 11);
        createCustomer(1, 100, 16, level11, 11);
        createCustomer(2, 100, 7, level11, 11);
        createCustomer(0, 100, 15, level11, 11);
        createCustomer(1, 100, 5, level11, 11);
        createCustomer(2, 100, 7, level11, 11); 
	}


	/// <summary>
	/// The last six calls repeat the opening types 7, 6 and 1 with the same start times 10, 200 and
	/// 300.
	/// </summary>
	private void createLevel12(){
		level12 = new ArrayList ();
        createCustomer(0, 10, 7, level12, 12);
        createCustomer(1, 200, 6, level12, 12);
        createCustomer(2, 300, 1, level12, 12);
        createCustomer(0, 100, 6, level12, 12);
        createCustomer(1, 100, 21, level12, 12);
        createCustomer(2, 100, 8, level12, 12);
        createCustomer(0, 700, 2, level12, 12);
        createCustomer(1, 100, 1, level12, 12);
        createCustomer(2, 100, 25, level12, 12);
        createCustomer(0, 100, 16, level12, 12);
        createCustomer(1, 100, 1, level12, 12);
        createCustomer(2, 100, 17, level12, 12);
        createCustomer(0, 100, 15, level12, 12);
        createCustomer(1, 100, 5, level12, 12);
        createCustomer(2, 100, 7, level12, 12);
        createCustomer(0, 100, 6, level12, 12);
        createCustomer(1, 100, 5, level12, 12);
        createCustomer(2, 100, 16, level12, 12);
        createCustomer(0, 100, 15, level12, 12);
        createCustomer(1, 100, 5, level12, 12);
        createCustomer(2, 100, 7, level12, 12);
        createCustomer(0, 100, 8, level12, 12);
        createCustomer(1, 100, 12, level12, 12);
        createCustomer(2, 100, 7, level12, 12);
        createCustomer(0, 100, 21, level12, 12);
        createCustomer(1, 100, 5, level12, 12);
        createCustomer(2, 100, 1, level12, 12);
        createCustomer(0, 100, 8, level12, 12);
        createCustomer(1, 100, 16, level12, 12);
        createCustomer(2, 100, 7, level12, 12);
        createCustomer(0, 10, 7, level12, 12);
        createCustomer(1, 200, 6, level12, 12);
        createCustomer(2, 300, 1, level12, 12);
        createCustomer(0, 100, 16, level12, 12);
        createCustomer(1, 100, 1, level12, 12);
        createCustomer(2, 100, 17, level12, 12); 
	}

	/// <summary>
	/// Adds types 3, 9 and 13 on top of the level 12 pattern.
	/// </summary>
	private void createLevel13(){
		level13 = new ArrayList ();
        createCustomer(0, 10, 9, level13, 13);
        createCustomer(1, 200, 6, level13, 13);
        createCustomer(2, 300, 1, level13, 13);
        createCustomer(0, 100, 6, level13, 13);
        createCustomer(1, 100, 21, level13, 13);
        createCustomer(2, 100, 13, level13, 13);

        createCustomer(0, 700, 3, level13, 13);
        createCustomer(1, 100, 1, level13, 13);
        createCustomer(2, 100, 25, level13, 13);

        createCustomer(0, 100, 16, level13, 13);
        createCustomer(1, 100, 3, level13, 13);
        createCustomer(2, 100, 13, level13, 13);
        createCustomer(0, 100, 15, level13, 13);
        createCustomer(1, 100, 5, level13, 13);
        createCustomer(2, 100, 9, level13, 13);
        createCustomer(0, 100, 6, level13, 13);
        createCustomer(1, 100, 3, level13, 13);
        createCustomer(2, 100, 16, level13, 13);
        createCustomer(0, 100, 15, level13, 13);
        createCustomer(1, 100, 5, level13, 13);
        createCustomer(2, 100, 7, level13, 13);
        createCustomer(0, 100, 8, level13, 13);
        createCustomer(1, 100, 12, level13, 13);
        createCustomer(2, 100, 7, level13, 13);
        createCustomer(0, 100, 21, level13, 13);
        createCustomer(1, 100, 5, level13, 13);
        createCustomer(2, 100, 1, level13, 13);
        createCustomer(0, 100, 9, level13, 13);
        createCustomer(1, 100, 16, level13, 13);
        createCustomer(2, 100, 7, level13, 13);
        createCustomer(0, 10, 9, level13, 13);
        createCustomer(1, 200, 6, level13, 13);
        createCustomer(2, 300, 1, level13, 13);
        createCustomer(0, 100, 13, level13, 13);
        createCustomer(1, 100, 1, level13, 13);
        createCustomer(2, 100, 17, level13, 13); 
	}

	/// <summary>
	/// Adds types 19, 22 and 26.
	/// </summary>
	private void createLevel14(){
		level14 = new ArrayList ();
        createCustomer(0, 10, 9, level14, 14);
        createCustomer(1, 200, 6, level14, 14);
        createCustomer(2, 300, 1, level14, 14);
        createCustomer(0, 100, 6, level14, 14);
        createCustomer(1, 100, 22, level14, 14);
        createCustomer(2, 100, 13, level14, 14);

        createCustomer(0, 700, 3, level14, 14);
        createCustomer(1, 100, 1, level14, 14);
        createCustomer(2, 100, 25, level14, 14);

        createCustomer(0, 100, 16, level14, 14);
        createCustomer(1, 100, 3, level14, 14);
        createCustomer(2, 100, 19, level14, 14);
        createCustomer(0, 100, 15, level14, 14);
        createCustomer(1, 100, 5, level14, 14);
        createCustomer(2, 100, 9, level14, 14);
        createCustomer(0, 100, 26, level14, 14);
        createCustomer(1, 100, 3, level14, 14);
        createCustomer(2, 100, 16, level14, 14);
        createCustomer(0, 100, 15, level14, 14);
        createCustomer(1, 100, 5, level14, 14);
        createCustomer(2, 100, 7, level14, 14);
        createCustomer(0, 100, 8, level14, 14);
        createCustomer(1, 100, 12, level14, 14);
        createCustomer(2, 100, 7, level14, 14);
        createCustomer(0, 100, 22, level14, 14);
        createCustomer(1, 100, 5, level14, 14);
        createCustomer(2, 100, 1, level14, 14);
        createCustomer(0, 100, 9, level14, 14);
        createCustomer(1, 100, 16, level14, 14);
        createCustomer(2, 100, 7, level14, 14);
        createCustomer(0, 10, 9, level14, 14);
        createCustomer(1, 200, 6, level14, 14);
        createCustomer(2, 300, 1, level14, 14);
        createCustomer(0, 100, 13, level14, 14);
        createCustomer(1, 100, 1, level14, 14);
        createCustomer(2, 100, 17, level14, 14); 
	}

	/// <summary>
	/// Adds types 4, 10, 20 and 23.
	/// </summary>
	private void createLevel15(){
		level15 = new ArrayList ();
        createCustomer(0, 10, 9, level15, 15);
        createCustomer(1, 200, 10, level15, 15);
        createCustomer(2, 300, 1, level15, 15);
        createCustomer(0, 100, 4, level15, 15);
        createCustomer(1, 100, 22, level15, 15);
        createCustomer(2, 100, 13, level15, 15);

        createCustomer(0, 700, 3, level15, 15);
        createCustomer(1, 100, 1, level15, 15);
        createCustomer(2, 100, 25, level15, 15);

        createCustomer(0, 100, 16, level15, 15);
        createCustomer(1, 100, 4, level15, 15);
        createCustomer(2, 100, 19, level15, 15);
        createCustomer(0, 100, 17, level15, 15);
        createCustomer(1, 100, 5, level15, 15);
        createCustomer(2, 100, 9, level15, 15);
        createCustomer(0, 100, 26, level15, 15);
        createCustomer(1, 100, 3, level15, 15);
        createCustomer(2, 100, 16, level15, 15);
        createCustomer(0, 100, 20, level15, 15);
        createCustomer(1, 100, 5, level15, 15);
        createCustomer(2, 100, 7, level15, 15);
        createCustomer(0, 100, 8, level15, 15);
        createCustomer(1, 100, 23, level15, 15);
        createCustomer(2, 100, 7, level15, 15);
        createCustomer(0, 100, 22, level15, 15);
        createCustomer(1, 100, 5, level15, 15);
        createCustomer(2, 100, 1, level15, 15);
        createCustomer(0, 100, 9, level15, 15);
        createCustomer(1, 100, 16, level15, 15);
        createCustomer(2, 100, 7, level15, 15);
        createCustomer(0, 10, 9, level15, 15);
        createCustomer(1, 200, 6, level15, 15);
        createCustomer(2, 300, 1, level15, 15);
        createCustomer(0, 100, 13, level15, 15);
        createCustomer(1, 100, 1, level15, 15);
        createCustomer(2, 100, 17, level15, 15); 
	}

	/// <summary>
	/// Builds the same customer sequence as level 15. Only levelTime (4600 vs 4300) and levelAim
	/// (72 vs 68) tell the two apart.
	/// </summary>
	private void createLevel16(){
		level16 = new ArrayList ();
        createCustomer(0, 10, 9, level16, 16);
        createCustomer(1, 200, 10, level16, 16);
        createCustomer(2, 300, 1, level16, 16);
        createCustomer(0, 100, 4, level16, 16);
        createCustomer(1, 100, 22, level16, 16);
        createCustomer(2, 100, 13, level16, 16);

        createCustomer(0, 700, 3, level16, 16);
        createCustomer(1, 100, 1, level16, 16);
        createCustomer(2, 100, 25, level16, 16);

        createCustomer(0, 100, 16, level16, 16);
        createCustomer(1, 100, 4, level16, 16);
        createCustomer(2, 100, 19, level16, 16);
        createCustomer(0, 100, 17, level16, 16);
        createCustomer(1, 100, 5, level16, 16);
        createCustomer(2, 100, 9, level16, 16);
        createCustomer(0, 100, 26, level16, 16);
        createCustomer(1, 100, 3, level16, 16);
        createCustomer(2, 100, 16, level16, 16);
        createCustomer(0, 100, 20, level16, 16);
        createCustomer(1, 100, 5, level16, 16);
        createCustomer(2, 100, 7, level16, 16);
        createCustomer(0, 100, 8, level16, 16);
        createCustomer(1, 100, 23, level16, 16);
        createCustomer(2, 100, 7, level16, 16);
        createCustomer(0, 100, 22, level16, 16);
        createCustomer(1, 100, 5, level16, 16);
        createCustomer(2, 100, 1, level16, 16);
        createCustomer(0, 100, 9, level16, 16);
        createCustomer(1, 100, 16, level16, 16);
        createCustomer(2, 100, 7, level16, 16);
        createCustomer(0, 10, 9, level16, 16);
        createCustomer(1, 200, 6, level16, 16);
        createCustomer(2, 300, 1, level16, 16);
        createCustomer(0, 100, 13, level16, 16);
        createCustomer(1, 100, 1, level16, 16);
        createCustomer(2, 100, 17, level16, 16);
    }

	/// <summary>
	/// Uses the highest career burger type here, 33, which reads burgerTime[32] = 1200.
	/// </summary>
	private void createLevel17(){
		level17 = new ArrayList ();
        createCustomer(0, 10, 7, level17, 17);
        createCustomer(1, 200, 12, level17, 17);
        createCustomer(2, 300, 1, level17, 17);
        createCustomer(0, 100, 4, level17, 17);
        createCustomer(1, 100, 33, level17, 17);
        createCustomer(2, 100, 13, level17, 17);

        createCustomer(0, 700, 3, level17, 17);
        createCustomer(1, 100, 1, level17, 17);
        createCustomer(2, 100, 23, level17, 17);

        createCustomer(0, 100, 16, level17, 17);
        createCustomer(1, 100, 3, level17, 17);
        createCustomer(2, 100, 19, level17, 17);
        createCustomer(0, 100, 17, level17, 17);
        createCustomer(1, 100, 5, level17, 17);
        createCustomer(2, 100, 9, level17, 17);
        createCustomer(0, 100, 25, level17, 17);
        createCustomer(1, 100, 3, level17, 17);
        createCustomer(2, 100, 16, level17, 17);
        createCustomer(0, 100, 22, level17, 17);
        createCustomer(1, 100, 5, level17, 17);
        createCustomer(2, 100, 7, level17, 17);
        createCustomer(0, 100, 8, level17, 17);
        createCustomer(1, 100, 23, level17, 17);
        createCustomer(2, 100, 7, level17, 17);
        createCustomer(0, 100, 22, level17, 17);
        createCustomer(1, 100, 5, level17, 17);
        createCustomer(2, 100, 1, level17, 17);
        createCustomer(0, 100, 9, level17, 17);
        createCustomer(1, 100, 16, level17, 17);
        createCustomer(2, 100, 7, level17, 17);
        createCustomer(0, 10, 9, level17, 17);
        createCustomer(1, 200, 6, level17, 17);
        createCustomer(2, 300, 1, level17, 17);
        createCustomer(0, 100, 13, level17, 17);
        createCustomer(1, 100, 1, level17, 17);
        createCustomer(2, 100, 17, level17, 17);
    }

	/// <summary>
	/// Same customer sequence as levels 15 and 16. It differs through levelTime 5000 and levelAim
	/// 80.
	/// </summary>
	private void createLevel18(){
		level18 = new ArrayList ();
        createCustomer(0, 10, 9, level18, 18);
        createCustomer(1, 200, 10, level18, 18);
        createCustomer(2, 300, 1, level18, 18);
        createCustomer(0, 100, 4, level18, 18);
        createCustomer(1, 100, 22, level18, 18);
        createCustomer(2, 100, 13, level18, 18);

        createCustomer(0, 700, 3, level18, 18);
        createCustomer(1, 100, 1, level18, 18);
        createCustomer(2, 100, 25, level18, 18);

        createCustomer(0, 100, 16, level18, 18);
        createCustomer(1, 100, 4, level18, 18);
        createCustomer(2, 100, 19, level18, 18);
        createCustomer(0, 100, 17, level18, 18);
        createCustomer(1, 100, 5, level18, 18);
        createCustomer(2, 100, 9, level18, 18);
        createCustomer(0, 100, 26, level18, 18);
        createCustomer(1, 100, 3, level18, 18);
        createCustomer(2, 100, 16, level18, 18);
        createCustomer(0, 100, 20, level18, 18);
        createCustomer(1, 100, 5, level18, 18);
        createCustomer(2, 100, 7, level18, 18);
        createCustomer(0, 100, 8, level18, 18);
        createCustomer(1, 100, 23, level18, 18);
        createCustomer(2, 100, 7, level18, 18);
        createCustomer(0, 100, 22, level18, 18);
        createCustomer(1, 100, 5, level18, 18);
        createCustomer(2, 100, 1, level18, 18);
        createCustomer(0, 100, 9, level18, 18);
        createCustomer(1, 100, 16, level18, 18);
        createCustomer(2, 100, 7, level18, 18);
        createCustomer(0, 10, 9, level18, 18);
        createCustomer(1, 200, 6, level18, 18);
        createCustomer(2, 300, 1, level18, 18);
        createCustomer(0, 100, 13, level18, 18);
        createCustomer(1, 100, 1, level18, 18);
        createCustomer(2, 100, 17, level18, 18);
    }

    /// <summary>
    /// Seeds level 100 with three customers: type 1, a random type from 1 to 4 and a random type
    /// from 1 to 17. randomBurgerType excludes start + count.
    /// </summary>
    private void createLevel100()
    {
		level100 = new ArrayList ();
        createCustomer(0, 50, 1, level100,100);
        createCustomer(1, 10, randomBurgerType(1, 4), level100,100);
        createCustomer(2, 400, randomBurgerType(1, 17), level100,100);
	}

	/// <summary>
	/// Builds one CustomerData and appends it to level. waitingTime comes from
	/// burgerTime[burgetType - 1]. With Core.JUNIOR set, the result is always four times that
	/// value. Otherwise level 100 takes the base value, and career levels scale it by
	/// levelTimeMultiplier[levelId - 1] / 2. A career levelId outside 1 to 18 or a burger type
	/// outside burgerTime throws IndexOutOfRangeException.
	/// </summary>
	public void createCustomer(int targetX, int startTime,int burgetType,ArrayList level,int levelId){
		CustomerData data = new CustomerData();
		data.targetX = targetX;
		data.startTime = startTime;
		if (levelId == 100) {
			// Both branches repeat the same JUNIOR rule, so the four-times time applies to level
			// 100 and career levels alike.
			if(Core.JUNIOR)
			{
			data.waitingTime = burgerTime [burgetType - 1] * 4;
			}
			else
			{
			data.waitingTime = burgerTime [burgetType - 1] ;
			}
		} else {
			if(Core.JUNIOR)
			{
			data.waitingTime = burgerTime [burgetType - 1] * 4;
			}
			else
			{
			// The multiplication happens before the division, so no precision is lost early. For
			// example, level 2 with type 6 gives 1200 * 3 / 2 = 1800.
			data.waitingTime = burgerTime [burgetType - 1] * levelTimeMultiplier [levelId - 1] / 2;
			}
		}
		data.burgetType = burgetType;
		level.Add (data);
	}


	/// <summary>
	/// Appends one wave of three customers, each with start time 10, to level100. The list keeps
	/// growing, and getLevel(100) returns the same list.
	/// </summary>
	public void createNextCustomer()
	{
        freeCustomerCount++;

        Debug.Log("freeCustomerCount" + freeCustomerCount);

        // The numbered cases each add three customers whose types come from the tier given per
        // case. Cases 7, 9 and 14 insert one fixed burger type (32, 33 and 34).
        if (freeCustomerCount == 1)
        {
            createCustomer(0, 10, getBurgerType(1,false), level100, 100);
            createCustomer(1, 10, getBurgerType(2,false), level100, 100);
            createCustomer(2, 10, getBurgerType(1,false), level100, 100);
        }
        else if (freeCustomerCount == 2)
        {
            createCustomer(0, 10, getBurgerType(2, false), level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 3)
        {
            createCustomer(0, 10, getBurgerType(1, false), level100, 100);
            createCustomer(1, 10, getBurgerType(2, false), level100, 100);
            createCustomer(2, 10, getBurgerType(1, false), level100, 100);
        }
        else if (freeCustomerCount == 4)
        {
            createCustomer(0, 10, getBurgerType(1, false), level100, 100);
            createCustomer(1, 10, getBurgerType(2, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 5)
        {
            createCustomer(0, 10, getBurgerType(3, false), level100, 100);
            createCustomer(1, 10, getBurgerType(2, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 6)
        {
            createCustomer(0, 10, getBurgerType(2, false), level100, 100);
            createCustomer(1, 10, getBurgerType(3, false), level100, 100);
            createCustomer(2, 10, getBurgerType(1, false), level100, 100);
        }
        else if (freeCustomerCount == 7)
        {
            createCustomer(0, 10, getBurgerType(1, false), level100, 100);
            // Type 32 bypasses getBurgerType. Its waiting time is burgerTime[31] = 1200.
            createCustomer(1, 10, 32, level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 8)
        {
            createCustomer(0, 10, getBurgerType(2, false), level100, 100);
            createCustomer(1, 10, getBurgerType(2, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 9)
        {
            createCustomer(0, 10, 33, level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 10)
        {
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 11)
        {
            createCustomer(0, 10, getBurgerType(3, false), level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 12)
        {
            createCustomer(0, 10, getBurgerType(4, false), level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(1, false), level100, 100);
        }
        else if (freeCustomerCount == 13)
        {
            createCustomer(0, 10, getBurgerType(2, false), level100, 100);
            createCustomer(1, 10, getBurgerType(1, false), level100, 100);
            createCustomer(2, 10, getBurgerType(2, false), level100, 100);
        }
        else if (freeCustomerCount == 14)
        {
            createCustomer(0, 10, getBurgerType(4, false), level100, 100);
            createCustomer(1, 10, 34, level100, 100);
            createCustomer(2, 10, getBurgerType(1, false), level100, 100);
        }
        else
        {
            // Here every customer gets targetX 0, unlike the numbered cases. Starting from
            // lastBurgerType 0, the first wave uses tiers 1, 2 and 3, giving types from 1 to 4, 6
            // to 16 and 18 to 27.
            for (int i = 0; i < 3; i++)
            {
                // Tiers are read from freeBurgerTypes in a cycle. lastBurgerType wraps at the end
                // of freeBurgerTypes.
                int burgerTypeCount = freeBurgerTypes[lastBurgerType];
                // The tier number is the count argument of getBurgerType. For example, tier 5
                // yields a random type from 32 to 37.
                int burgerType = getBurgerType(burgerTypeCount, false);

                Debug.Log("burgerTypeCount " + burgerTypeCount + " burgerType " + burgerType);

                // Each customer is appended right away, so the three customers land in level100 in
                // the order their tiers are read.
                createCustomer(0, 10, burgerType, level100, 100);

                // With 20 tiers and three reads per wave, the cursor wraps during the seventh wave
                // of this branch.
                lastBurgerType++;

                // Wrapping keeps the index inside the tiers. The position carries over between
                // calls, so each wave continues where the previous one stopped.
                if (lastBurgerType == freeBurgerTypes.Length)
                    lastBurgerType = 0;
            }
        }
    }

    /// <summary>
    /// Maps a tier number to a random burger type. Tier 1 gives 1 to 4, tier 2 gives 6 to 16, tier
    /// 3 gives 18 to 27, tier 4 gives 29 to 30 and tier 5 gives 32 to 37. Any other tier returns
    /// type 1.
    /// </summary>
    private int getBurgerType(int count ,bool meet)
    {
        if (count == 1)
            return randomBurgerType (1, 4);
	    if(count == 2)
            return randomBurgerType(6,11);
		if(count == 3)
            return randomBurgerType (18, 10);
		if(count == 4)
            return  randomBurgerType(29, 2);
		if(count == 5)
            return  randomBurgerType(32,6);
		return 1;
	}

    /// <summary>
    /// Uses the integer overload of Random.Range, whose maximum is exclusive. The result lies
    /// between start and start + count - 1. For example, (29, 2) returns 29 or 30.
    /// </summary>
    private int randomBurgerType(int start,int count)
    {
        return Random.Range(start, start + count);
    }

    /// <summary>
    /// Resets only the wave counter. lastBurgerType and the contents of level100 are left as they
    /// are.
    /// </summary>
    public static void reset()
    {
        INSTANCE.freeCustomerCount = 14;
    }


	/// <summary>
	/// levelId 100 and 1 to 18 return their own lists. Any other id, including 0 and negatives,
	/// falls back to level1.
	/// </summary>
	public static ArrayList getLevel(int levelId){
		if (levelId == 100) {
			return INSTANCE.level100;
		}
		switch (levelId) {
		case 1:
			return INSTANCE.level1;
		case 2:
			return INSTANCE.level2;
		case 3:
			return INSTANCE.level3;
		case 4:
			return INSTANCE.level4;
		case 5:
			return INSTANCE.level5;
		case 6:
			return INSTANCE.level6;
		case 7:
			return INSTANCE.level7;
		case 8:
			return INSTANCE.level8;
		case 9:
			return INSTANCE.level9;
		case 10:
			return INSTANCE.level10;
		case 11:
			return INSTANCE.level11;
		case 12:
			return INSTANCE.level12;
		case 13:
			return INSTANCE.level13;
		case 14:
			return INSTANCE.level14;
		case 15:
			return INSTANCE.level15;
		case 16:
			return INSTANCE.level16;
		case 17:
			return INSTANCE.level17;
		case 18:
			return INSTANCE.level18;
		}
		return INSTANCE.level1;
	}

	/// <summary>
	/// Level 100 returns the best record saved by freeRecord, or 0 if none was saved. levelId above
	/// 18 returns 0. levelId 0 or below gives a negative index and throws.
	/// </summary>
	public int getLevelPrice(int levelId){
		if (levelId == 100) {
			int val = PlayerPrefs.GetInt ("L100 price");
			return val;
		}
		if ((levelId - 1) >= levelAim.Length)
			return 0;
		return levelAim [levelId - 1];
	}

	/// <summary>
	/// Sums ingredient prices across every customer in the level. It treats each array from
	/// BurgerTypes.INSTANCE.getBurger(type - 1) as indices into BurgerTypes.ingredientPrices, so an
	/// ingredient repeated in a burger is counted each time. For level 100 the sum covers whatever
	/// waves have been appended so far.
	/// </summary>
	public int getLevelAllBurgerPrice(int levelId){
		int price = 0;
		ArrayList al = getLevel (levelId);
		int size = al.Count;
		for (int i = 0; i < size; i++) {
			CustomerData data = al [i] as CustomerData;
			int[] ox = BurgerTypes.INSTANCE.getBurger (data.burgetType - 1);
            int ain = ox.Length;
			for (int j = 0; j < ain; j++) {
				price += BurgerTypes.ingredientPrices [ox [j]];
			}
		}
		return price;
	}

	/// <summary>
	/// Level 100 always gets 1500. Ids above 18 get 100. Otherwise levelTime applies, so level 4,
	/// for example, returns 2500.
	/// </summary>
	public static int getLevelTime(int levelId){
		if (levelId == 100) {
			return 1500;
		}
		if ((levelId - 1) >= 18)
			return 100;
		return INSTANCE.levelTime [levelId - 1];
	}


	/// <summary>
	/// Adds up every levelStars entry except those equal to 10. With the initial array {0, 10,
	/// ...}, the total is 0. If level 1 is saved as 3 and level 2 as 2, the total is 5.
	/// </summary>
	public static int getLevelsStars(){
		int carrerLevelCount = levelStars.Length;
		int count = 0;
		for (int i = 0; i < carrerLevelCount; i++) {
			if (levelStars [i] != 10) {
				count += levelStars [i];
			}
		}
		return count;
	}

	/// <summary>
	/// The "Carrer" flag written first tells loadStars that the L1 to L18 keys exist. Only indices
	/// 0 to 17 are stored.
	/// </summary>
	public static void saveStars(){
		PlayerPrefs.SetInt ("Carrer", 1);
		PlayerPrefs.SetInt ("L1", levelStars [0]);
		PlayerPrefs.SetInt ("L2", levelStars [1]);
		PlayerPrefs.SetInt ("L3", levelStars [2]);
		PlayerPrefs.SetInt ("L4", levelStars [3]);
		PlayerPrefs.SetInt ("L5", levelStars [4]);
		PlayerPrefs.SetInt ("L6", levelStars [5]);
		PlayerPrefs.SetInt ("L7", levelStars [6]);
		PlayerPrefs.SetInt ("L8", levelStars [7]);
		PlayerPrefs.SetInt ("L9", levelStars [8]);
		PlayerPrefs.SetInt ("L10", levelStars [9]);
		PlayerPrefs.SetInt ("L11", levelStars [10]);
		PlayerPrefs.SetInt ("L12", levelStars [11]);
		PlayerPrefs.SetInt ("L13", levelStars [12]);
		PlayerPrefs.SetInt ("L14", levelStars [13]);
		PlayerPrefs.SetInt ("L15", levelStars [14]);
		PlayerPrefs.SetInt ("L16", levelStars [15]);
		PlayerPrefs.SetInt ("L17", levelStars [16]);
		PlayerPrefs.SetInt ("L18", levelStars [17]);
	}

	/// <summary>
	/// Without the flag, PlayerPrefs would return 0 for every missing key. Returning early keeps
	/// the initial entries of 10, which getLevelsStars skips.
	/// </summary>
	public static void loadStars(){
		if (PlayerPrefs.GetInt ("Carrer") == 0)
			return;
		levelStars [0] = PlayerPrefs.GetInt ("L1");
		levelStars [1] = PlayerPrefs.GetInt ("L2");
		levelStars [2] = PlayerPrefs.GetInt ("L3");
		levelStars [3] = PlayerPrefs.GetInt ("L4");
		levelStars [4] = PlayerPrefs.GetInt ("L5");
		levelStars [5] = PlayerPrefs.GetInt ("L6");
		levelStars [6] = PlayerPrefs.GetInt ("L7");
		levelStars [7] = PlayerPrefs.GetInt ("L8");
		levelStars [8] = PlayerPrefs.GetInt ("L9");
		levelStars [9] = PlayerPrefs.GetInt ("L10");
		levelStars [10] = PlayerPrefs.GetInt ("L11");
		levelStars [11] = PlayerPrefs.GetInt ("L12");
		levelStars [12] = PlayerPrefs.GetInt ("L13");
		levelStars [13] = PlayerPrefs.GetInt ("L14");
		levelStars [14] = PlayerPrefs.GetInt ("L15");
		levelStars [15] = PlayerPrefs.GetInt ("L16");
		levelStars [16] = PlayerPrefs.GetInt ("L17");
		levelStars [17] = PlayerPrefs.GetInt ("L18");
	}

	/// <summary>
	/// Keeps only the highest level-100 result. A missing key reads as 0, so the first positive
	/// record is always stored.
	/// </summary>
	public static void freeRecord(int record){
        if (PlayerPrefs.GetInt("L100 price") < record)
        {
            PlayerPrefs.SetInt("L100 price", record);
		}
	}

	/// <summary>
	/// Reads 0 if the key was never written. The first-run block in Start writes it before this
	/// runs.
	/// </summary>
	public static void loadEffectVolume(){
		effectVolume = PlayerPrefs.GetFloat ("effectVolume");
	}

	public static void loadSoundVolume(){
		soundVolume = PlayerPrefs.GetFloat ("soundVolume");
	}

	/// <summary>
	/// Any stored value other than 1, including a missing key, turns vibration off.
	/// </summary>
	public static void loadVibration(){
		if (PlayerPrefs.GetInt ("vibration") == 1) {
			vibration = true;
		} else
			vibration = false;
	}

	/// <summary>
	/// Updates the static value and the stored preference together, so later calls to
	/// loadEffectVolume return the same number.
	/// </summary>
	public static void setEffectVolume(float val){
		effectVolume = val;
		PlayerPrefs.SetFloat ("effectVolume", val);
	}

	public static void setSoundVolume(float val){
		soundVolume = val;
		PlayerPrefs.SetFloat ("soundVolume", val);
	}

	/// <summary>
	/// Stores the bool as 1 or 0, the encoding loadVibration expects.
	/// </summary>
	public static void setVibration(bool val){
		vibration = val;
		if (vibration)
			PlayerPrefs.SetInt ("vibration", 1);
		else
			PlayerPrefs.SetInt ("vibration", 0);
	}

	/// <summary>
	/// Counts calls and returns true on the third call since the last true result, but never on the
	/// first call of a session. From a stored 0: call 1 is false and clears firstBannerShow, call 2
	/// is false, call 3 is true and resets the count to 0. From a stored 5, call 1 reaches 6 and is
	/// false; call 2 is true.
	/// </summary>
	public static bool showFullBanner(){
		fullBanner++;

        // When this returns true, firstBannerShow is already false, so the count is reset and
        // saved before returning.
        if (fullBanner >= 3 && !firstBannerShow)
        {
            fullBanner = 0;
            bannerShow = true;
            PlayerPrefs.SetInt("fullBanner", fullBanner);
            return true;
		}
        // Only the false path clears the flag, which is enough because the true path requires it
        // to be false already.
        firstBannerShow = false;
		PlayerPrefs.SetInt ("fullBanner", fullBanner);
		return false;
	}
	
}
