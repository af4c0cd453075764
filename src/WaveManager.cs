/*
 * Spawns each level's enemies wave by wave from the plan in WaveInfo. StartWaves copies that plan
 * and starts the SpawnEnemy coroutine, which places one enemy per delay at a randomly advancing
 * spawn point and then clears isSpawning. Update then polls for objects tagged Enemy. Once none
 * remain, it calls IncreaseWave, which either loads the next wave's count and delay and restarts
 * the coroutine, or marks the level complete through GameManager. curWave, maxEnemies, spawnDelay,
 * isSpawning and Started are the state these methods share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WaveManager : MonoBehaviour
{
    public GameObject[] enemyPrefab;
    public GameObject[] CombiEnemyPrefab;

    public float spawnHeightOffset;

    float enemyHeight;

    bool isSpawning;
    public float spawnRadiusMin = 20;
    public float spawnRadiusMax = 30;
    public float spawnDelay = 0.5f;
    public bool useTerrain = true;

    /// <summary>
    /// 1-based wave number; every per-wave array is read at curWave - 1.
    /// </summary>
    private int curWave = 1;

    /// <summary>
    /// Enemy count of the wave being spawned, reloaded from EnemyCounts on each wave change.
    /// </summary>
    private int maxEnemies = 5;
    private GameObject[] curEnemies;

    private List<Wave> UpcomingWaves = new List<Wave>();

    private Vector3 spawnPoint;
    public Transform[] SpawnPoints;

    public int TotalWaves;
    public int[] EnemyCounts;
    public int[] PreferedEnemy ;
    public int[] curerCount;
    public int EnemiesUnlocked = 1; 
    public int CurrentLevel=1;
    /// <summary>
    /// Not read by any script.
    /// </summary>
    public int[] LevelWaves = { 3, 5, 8 };
    public int[] L1EnemyCount = { 2, 4, 5 };
    private int combiProb;

    public bool Started = false;
	public GameObject SpawnPoint;
    /// <summary>
    /// Carried between spawns, so each spawn point is an offset from the previous one.
    /// </summary>
    int Spawnindex=0;
    public Text Wave;

    void Start()
    {

    }

    /// <summary>
    /// Needs WaveInfo.instance to be set already. The array fields end up referring to WaveInfo's
    /// own arrays rather than copies.
    /// </summary>
    public void StartWaves()
    {

        CurrentLevel = WaveInfo.instance.Level;
        TotalWaves = WaveInfo.instance.TotalWaves;
        EnemyCounts = WaveInfo.instance.EnemyCount;
        PreferedEnemy = WaveInfo.instance.preferedEnemy;
        curerCount = WaveInfo.instance.curerCount;
        maxEnemies = EnemyCounts[0];
        Debug.Log("ME" + maxEnemies);
        EnemiesUnlocked = WaveInfo.instance.EnemiesUnlocked;
        combiProb = WaveInfo.instance.CombiProb;
        spawnDelay = WaveInfo.instance.spawnDelay[curWave - 1];
        StartCoroutine(SpawnEnemy());

    }
    void Update()
    {
        // Shows text such as "Wave :2/6".
        Wave.text = "Wave :"+curWave.ToString()+"/"+TotalWaves.ToString();
        // Started becomes true only when the first enemy spawns, so the empty-scene check cannot
        // end a wave before anything has been spawned; once the level is complete it ends no more.
        if ( !isSpawning && Started && GameManager.instance.gameState != GameState.Complete)
        {
            curEnemies = GameObject.FindGameObjectsWithTag("Enemy");
            if (curEnemies.Length <= 0)
            {
                IncreaseWave();

            }
            
        }
    }

    /// <summary>
    /// StartCoroutine runs this body up to its first yield immediately, so isSpawning is already
    /// true by the next Update and a wave cannot be advanced twice.
    /// </summary>
    IEnumerator SpawnEnemy()
    {
        bool curerAvail = false;
        // While paused, the coroutine retries once a second and does not spawn anything; the wave
        // counts as spawning meanwhile.
        if (GameManager.instance.gameState != GameState.Paused)
        {
            int curersLeft = curerCount[curWave-1];

            isSpawning = true;
   

            bool Combi = false;
            for (int i = 0; i < maxEnemies; i++)
            {
                // Only the level's very first spawn is immediate. Started stays true afterwards,
                // so every later spawn waits spawnDelay, including the first spawn of each wave.
                if (Started)
                {
                    yield return new WaitForSeconds(spawnDelay);
                }
                else
                {
                    Started = true;
                }
                // On levels above 2 the index gains 0 to 6 and wraps values above 6 with % 6, so
                // it stays in 0 to 6; for example 4 + 5 = 9 becomes 3. Lower levels gain 0 to 4
                // and wrap with % 4, so 3 + 4 = 7 becomes 3. SpawnPoints needs at least 7 or 5
                // entries respectively.
                if (CurrentLevel > 2)
                {
                    Spawnindex = Spawnindex + UnityEngine.Random.Range(0, 7);
                    if(Spawnindex> 6)
                    {
                        Spawnindex = Spawnindex % 6;
                    }
                }
                else
                {
                    Spawnindex = Spawnindex + UnityEngine.Random.Range(0, 5);
                    if (Spawnindex > 4)
                    {
                        Spawnindex = Spawnindex % 4;
                    }
                }

                int enemy = PreferedEnemy[curWave - 1];
                // Codes above 10 select a combination enemy; the bands are described on
                // WaveInfo.preferedEnemy.
                if(enemy> 10)
                {
                    if (enemy <20)
                    {
                        enemy = UnityEngine.Random.Range(0, enemy % 10);
                        Debug.Log("<20:" + enemy);
                    }else if( enemy <30)
                    {
                        Debug.Log("<30");
                        enemy = UnityEngine.Random.Range(3, enemy % 10);
                    }else if(enemy <40)
                    {
                        enemy = UnityEngine.Random.Range(6, enemy % 10);
                    }else if (enemy < 50)
                    {
                        enemy = UnityEngine.Random.Range(7, enemy % 10);
                    }else if( enemy >= 60)
                    {
                        enemy = enemy % 10 + 9;
                    }

                    Combi = true;
                }


                // Negative codes draw a regular prefab from the first 2 to 5 entries.
                if (enemy < 0)
                {
                    switch (enemy)
                    {
                        case -1:
                            enemy = UnityEngine.Random.Range(0, 2);
                            break;
                         case -2:
                            enemy = UnityEngine.Random.Range(0, 3);
                            break;
                        case -3:
                            enemy = UnityEngine.Random.Range(0, 4);
                            break;
                        case -4:
                            enemy = UnityEngine.Random.Range(0, 5);
                            break;
                        default:
                            break;
                    }
                }
                // A wave's first spawn is never a curer. curersLeft > 0 is tested first, so a zero
                // count never reaches the division below.
                if( curersLeft > 0 && i != 0)
                {
                    // With one curer, the middle spawn (i = maxEnemies / 2) is replaced. Otherwise
                    // every (maxEnemies + 1) / count-th spawn is replaced.
                    if (curerCount[curWave - 1] == 1)
                    {
                        if (i == maxEnemies/2)
                        {
                            enemy = enemyPrefab.Length - 1;
                            curersLeft--;
                            curerAvail = true;
                        }
                    }
                    else if (((i + 1) % ((maxEnemies + 1) / curerCount[curWave-1])) == 0)
                    {
                        enemy = enemyPrefab.Length - 1;
                        curersLeft--;
                        curerAvail = true;
                    }
                }
                // A curer always comes from enemyPrefab, even in a combination wave.
                if (Combi && !curerAvail)
                {
                    Instantiate(CombiEnemyPrefab[enemy], SpawnPoints[Spawnindex].position, Quaternion.identity);
                    Combi = false;
                }
                else
                {
                    Instantiate(enemyPrefab[enemy], SpawnPoints[Spawnindex].position, Quaternion.identity);
                    curerAvail = false; 
                }
                // A one-enemy wave advances straight away and does not wait for the scene to
                // empty; the next wave's coroutine takes over the spawning.
                if (maxEnemies == 1)
                {
                    IncreaseWave();
                    yield break;
                }

            }
            // Clearing the flag lets Update start checking whether the wave's enemies are gone.
            isSpawning = false;
        }
        else
        {
            // While paused, the coroutine restarts itself after a second instead of looping, so
            // the wave's curer count is read afresh once play resumes.
            isSpawning = true;
            yield return new WaitForSeconds(1);
            StartCoroutine(SpawnEnemy());
        }
    }


    void IncreaseWave()
    {
        // Clearing the last wave completes the level. The state is set first, so Update's check
        // stops calling this method.
        if (curWave < TotalWaves)
        {
            curWave++;
            // Delay and count are set before the coroutine starts because it reads them right
            // away.
            spawnDelay = WaveInfo.instance.spawnDelay[curWave - 1];
            maxEnemies = EnemyCounts[curWave - 1];
            StartCoroutine(SpawnEnemy());
        }else
        {
            GameManager.instance.gameState = GameState.Complete;
            GameManager.instance.LevelComplete();
        }
    }


    void OnGUI()
    {
    }

}
