/*
 * Holds the wave plan for the current level as a scene singleton. Awake picks the level from the
 * saved SelectedLevel preference, derives a difficulty band, and fills parallel per-wave arrays
 * from a fixed table. WaveManager.StartWaves and IncreaseWave later read the plan through instance
 * and index each array with the current wave number minus one. Filling the arrays in Awake makes
 * them ready before any Start method in the scene runs. Levels past 20 replay one of levels 17 to
 * 20, chosen at random.
 */
using UnityEngine;

public class WaveInfo : MonoBehaviour
{
    /// <summary>
    /// Number of waves in the level; WaveManager completes the level when IncreaseWave runs on the
    /// last one.
    /// </summary>
    public int TotalWaves;
    /// <summary>
    /// Enemies spawned in each wave, indexed by wave number minus one; WaveManager reads entry 0
    /// for the first wave and the next entry on each wave change.
    /// </summary>
    public int[] EnemyCount;
    /// <summary>
    /// Per-wave enemy code, decoded in WaveManager.SpawnEnemy. 0 to 10 is a direct index into
    /// enemyPrefab, and -1 to -4 pick at random among the first 2 to 5 prefabs. Values above 10
    /// pick from CombiEnemyPrefab: the tens band sets a lower bound of 0, 3, 6 or 7, and the units
    /// digit sets the exclusive upper bound, while 60 and above map straight to the units digit
    /// plus 9.
    /// </summary>
    public int[] preferedEnemy;
    /// <summary>
    /// How many enemies in each wave are replaced by the last entry of WaveManager.enemyPrefab; a
    /// count of 1 places it mid-wave, larger counts spread it evenly.
    /// </summary>
    public int[] curerCount;
    /// <summary>
    /// Copied into WaveManager.EnemiesUnlocked when waves start.
    /// </summary>
    public int EnemiesUnlocked;
    /// <summary>
    /// Seconds between spawns within each wave, read per wave by WaveManager.
    /// </summary>
    public float[] spawnDelay;
    /// <summary>
    /// Points at the last WaveInfo to run Awake; WaveManager reads the wave plan through it.
    /// </summary>
    public static WaveInfo instance;

    /// <summary>
    /// Stays 1 when no level above 0 has been saved.
    /// </summary>
    public int Level = 1;
    /// <summary>
    /// Copied into WaveManager.combiProb; every level in the table sets it to 1.
    /// </summary>
    public int CombiProb = 1;
    /// <summary>
    /// Difficulty band derived from Level in Awake.
    /// </summary>
    public int DifLevel = 1;
    // Use this for initialization
    void Awake()
    {
        instance = this;
		// GetInt returns 0 for a missing key, so an unsaved or zero selection keeps the default
		// Level of 1.
		if (PlayerPrefs.GetInt("SelectedLevel") > 0) {
			Level = PlayerPrefs.GetInt ("SelectedLevel");
		}
        // Levels 1 to 8 give band 1, 9 to 11 give 2, and 12 and up give 3. The band is taken
        // before the replay step below, so a saved level of 25 still yields 3.
        if (Level < 9)
        {
            DifLevel = 1;
        }else if (Level >= 9 && Level < 12) {
            DifLevel = 2;
        }else if(Level >= 12)
        {
            DifLevel = 3;
        }
        instance = this;
		Debug.Log ("Level: " + Level);
        // Integer Random.Range excludes its upper bound, so levels above 20 become 17, 18, 19 or
        // 20. Since Level is at least 1 here, the switch below always finds a case.
        if( Level > 20)
        {
            Level = Random.Range(17, 21);
        }
        // Each case sets every array at once; all of them are indexed by wave number minus one, so
        // each needs an entry for every wave WaveManager reaches.
        switch (Level)
        {
            case 1:
                EnemiesUnlocked = 1;
                TotalWaves = 3;
                EnemyCount = new int[] { 2, 4, 5 };
                preferedEnemy = new int[] { 0, 0, 0 };
                curerCount = new int[] { 0, 0, 0 };
                spawnDelay = new float[] { 6, 5, 5 };
                CombiProb = 1;
                break;
            case 2:
                EnemiesUnlocked = 1;
                TotalWaves = 3;
                EnemyCount = new int[] { 6, 2, 5 };
                // Code 11 makes wave 2 spawn from CombiEnemyPrefab with Random.Range(0, 1), which
                // always gives index 0.
                preferedEnemy = new int[] { 0, 11, 0 };
                curerCount = new int[] { 0, 0, 0 };
                spawnDelay = new float[] { 4.5f, 5, 4 };
                CombiProb = 1;
                break;
            case 3:
                EnemiesUnlocked = 2;
                TotalWaves = 3;
                EnemyCount = new int[] { 2, 8, 3 };
                // Code 12 gives Random.Range(0, 2), so waves 1 and 3 spawn combination prefab 0 or
                // 1.
                preferedEnemy = new int[] { 12, 1, 12 };
                curerCount = new int[] { 0, 0, 0 };
                spawnDelay = new float[] { 4f, 2, 4 };
                CombiProb = 1;
                break;
            case 4:
                EnemiesUnlocked = 2;
                TotalWaves = 4;
                EnemyCount = new int[] { 12, 10, 4, 10 };
                // Code -1 picks enemyPrefab index 0 or 1 for each spawn.
                preferedEnemy = new int[] { 0, -1, 12, -1 };
                // Wave 1 has 12 enemies and 3 curers: (12 + 1) / 3 = 4 with integer division, so
                // spawns i = 3, 7 and 11 become curers. Wave 4 has a single curer, placed at i =
                // 10 / 2 = 5.
                curerCount = new int[] { 3, 0, 0, 1 };
                spawnDelay = new float[] { 3.2f, 2.3f, 4.5f, 3.2f };
                CombiProb = 1;
                break;
            case 5:
                EnemiesUnlocked = 3;
                TotalWaves = 5;
                EnemyCount = new int[] { 6, 15, 15, 4, 14 };
                // Code -2 draws from the first three enemy prefabs, and 14 draws combination
                // prefab 0 to 3.
                preferedEnemy = new int[] { -2, -1, 0, 14, 0 };
                curerCount = new int[] { 1, 0, 3, 0, 2 };
                spawnDelay = new float[] { 2.8f, 3, 2.1f, 5, 2.5f };
                CombiProb = 1;
                break;
            case 6:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 18, 8, 12, 4, 15, 13 };
                preferedEnemy = new int[] { -1, -2, -1, 14, -1, -2 };
                curerCount = new int[] { 2, 0, 2, 0, 4, 0 };
                spawnDelay = new float[] { 2f, 2.3f, 2.3f, 4f, 2f, 2f };
                CombiProb = 1;
                break;
            case 7:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 18, 5, 8, 15, 12, 8 };
                preferedEnemy = new int[] { -1, 14, -2, -1, 1, -2 };
                curerCount = new int[] { 3, 0, 0, 4, 2, 0 };
                spawnDelay = new float[] { 2f, 4.8f, 2.3f, 2f, 2f, 2f };
                CombiProb = 1;
                break;
            case 8:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 18, 6, 5, 15, 11, 8 };
                preferedEnemy = new int[] { -1, 14, -2, -1, 1, -2 };
                curerCount = new int[] { 3, 0, 0, 4, 2, 0 };
                spawnDelay = new float[] { 2f, 2.2f, 4, 2f, 2f, 2f };
                CombiProb = 1;

                break;
            case 9:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 16, 4, 5, 15, 11, 8, 4 };
                preferedEnemy = new int[] { -1, 14, -2, -1, 1, -2, 2 };
                curerCount = new int[] { 2, 0, 0, 4, 2, 0 };
                spawnDelay = new float[] { 2f, 2.2f, 4, 2f, 2f, 3f };
                CombiProb = 1;
                break;
            case 10:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 5, 6, 8, 15, 18, 8 };
                // Codes 13 and 15 give combination prefabs 0 to 2 and 0 to 4.
                preferedEnemy = new int[] { 13, 15, -2, -1, 1, -2 };
                curerCount = new int[] { 2, 2, 0, 4, 2, 0 };
                spawnDelay = new float[] { 4.5f, 4.7f, 2.3f, 2f, 2f, 2f };
                CombiProb = 1;
                break;
            case 11:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 5, 6, 5, 15, 18, 8 };
                preferedEnemy = new int[] { 13, 15, 47, -1, 1, -2 };
                curerCount = new int[] { 2, 2, 0, 4, 2, 0 };
                spawnDelay = new float[] { 4.5f, 4.7f, 4, 2f, 2f, 2f };
                CombiProb = 1;
                break;
            case 12:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 5, 6, 8, 15, 18, 8 };
                preferedEnemy = new int[] { 13, 15, -2, -1, 1, -2 };
                curerCount = new int[] { 2, 2, 0, 4, 2, 0 };
                spawnDelay = new float[] { 4.5f, 4.7f, 2.3f, 2f, 2f, 2f };
                CombiProb = 1;
                break;
            case 13:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 5, 8, 8, 15, 8, 5 };
                // Code 25 gives Random.Range(3, 5), so wave 2 uses combination prefab 3 or 4.
                preferedEnemy = new int[] { 3, 25, 3, -1, 12, -2 };
                curerCount = new int[] { 0, 2, 0, 4, 2, 0 };
                spawnDelay = new float[] { 3, 3.2f, 4, 2f, 5, 2f };
                CombiProb = 1;
                break;
            case 14:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 2, 8, 8, 15, 8, 4 };
                // Code 61 maps to combination prefab 1 + 9 = 10 and 60 maps to 9; 37 gives
                // Random.Range(6, 7), which is always 6.
                preferedEnemy = new int[] { 61, 37, 3, -1, 12, 60 };
                curerCount = new int[] { 0, 2, 0, 4, 2, 0 };
                spawnDelay = new float[] { 5.5f, 3, 4, 2f, 5, 5.2f };
                CombiProb = 1;
                break;
            case 15:
                EnemiesUnlocked = 4;
                TotalWaves = 6;
                EnemyCount = new int[] { 5, 8, 8, 18, 8, 4 };
                // Code 48 always gives combination prefab 7; -3 draws from the first four enemy
                // prefabs.
                preferedEnemy = new int[] { 48, 37, 3, -3, 12, 60 };
                curerCount = new int[] { 1, 2, 0, 4, 4, 0 };
                spawnDelay = new float[] { 5.5f, 3, 4, 2f, 5, 5 };
                CombiProb = 1;
                break;
            case 16:
                EnemiesUnlocked = 4;
                TotalWaves = 7;
                EnemyCount = new int[] { 4, 16, 18, 20, 18, 8, 4 };
                // Code -4 draws from the first five enemy prefabs for each spawn.
                preferedEnemy = new int[] { 4,  -4, -4, 3, -4, 12, 60 };
                curerCount = new int[] { 0, 3, 2, 4, 4, 4, 0 };
                spawnDelay = new float[] { 4f, 2, 2f, 2f, 2f, 5, 5 };
                CombiProb = 1;
                break;
            case 17:
                EnemiesUnlocked = 4;
                TotalWaves = 8;
                EnemyCount = new int[] { 5, 16, 18, 20, 18, 8,3,10 };
                // Code 49 gives combination prefab 7 or 8.
                preferedEnemy = new int[] { 49, -4, -4, 3, -4, 12, 61, -4 };
                curerCount = new int[] { 3, 3, 2, 4, 4, 4, 0, 0 };
                spawnDelay = new float[] { 4.2f, 1.8f, 2f, 1.7f, 2f, 5, 5.4f, 2 };
                CombiProb = 1;
                break;
            case 18:
                EnemiesUnlocked = 4;
                TotalWaves = 9;
                EnemyCount = new int[] { 10, 16, 18, 20, 18, 8, 3, 10, 5 };
                // Code 39 gives combination prefab 6, 7 or 8.
                preferedEnemy = new int[] { 39, -4, -4, 3, -4, 12, 61, -4, 61};
                curerCount = new int[] { 4, 3, 2, 4, 4, 4, 0, 0, 0 };
                spawnDelay = new float[] { 4, 1.6f, 2f, 1.7f, 2f, 5, 5, 2 ,61};
                CombiProb = 1;
                break;
            case 19:
                EnemiesUnlocked = 4;
                TotalWaves = 9;
                EnemyCount = new int[] { 16, 3, 18, 20, 18, 8, 3, 10, 5 };
                preferedEnemy = new int[] { -4, 61, -4, 3, -4, 12, 61, -4, 61 };
                curerCount = new int[] { 6, 0, 2, 4, 4, 4, 0 , 0, 0 };
                spawnDelay = new float[] { 2, 5.8f, 2f, 1.7f, 2f, 5, 5, 2, 61};
                CombiProb = 1;
                break;
            case 20:
                EnemiesUnlocked = 4;
                TotalWaves = 10;
                EnemyCount = new int[] { 20, 3, 18, 20, 18, 8, 3, 10, 5,4 };
                preferedEnemy = new int[] { -4, 61, -4, 3, -4, 12, 61, -4, 61,60 };
                curerCount = new int[] { 8, 0, 2, 4, 4, 4, 0, 0, 0, 0 };
                spawnDelay = new float[] { 2.1f, 5.8f, 2f, 1.7f, 2f, 5, 5, 2, 4, 3.5f };
                CombiProb = 1;
                break;


        }
    }
}
