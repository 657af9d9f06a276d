/*
 * Picks and spawns enemies for a level module from designer-set archetypes and returns a per-spawn
 * number that SpawnEnemy passes back to its caller. SpawnEnemy draws one entry of SpawnTypes at
 * random. Single-enemy archetypes go straight to their Spawn method. Group archetypes hand a
 * weight table and a matching table of Spawn methods to SpawnRandomWeighted, which keeps drawing
 * until one returns non-zero. Each Spawn method checks the level number and the GameManager
 * difficulty found in Awake, picks a prefab variant, and calls InstantiateEnemy, which loads the
 * prefab from Resources, sets its behaviour level and registers it with the module.
 */
using UnityEngine;

public class ArchetypeSpawner : MonoBehaviour
{
    /// <summary>
    /// A 10% chance, used both to shift an enemy's behaviour level by up to two steps and, in
    /// SpawnFly, to swap in the LoveBug variants.
    /// </summary>
    private const float ENEMY_LEVEL_FLUCTUATION_CHANCE = 0.1f;

    /// <summary>
    /// Brute through Stalker, plus GruntMage, MamaFly and DemonPot, map to one Spawn method each.
    /// FlyingEnemy, GroundEnemyLarge, GroundEnemySmall, RangedEnemy, SmallGroundOrFlying and
    /// WormEnemy are weighted mixes of those. Invalid has no case in SpawnEnemy and falls to the
    /// error branch.
    /// </summary>
    public enum Archetype
    {
        Invalid = 0,
        Brute,
        Fly,
        Grunt,
        Worm,
        SpitWorm,
        SpitFly,
        Suicide,
        Alchemist,
        Stalker,

        FlyingEnemy,
        GroundEnemyLarge,
        GroundEnemySmall,
        RangedEnemy,
        SmallGroundOrFlying,
        WormEnemy,
        GruntMage,
        MamaFly,
        DemonPot,
    }
    /// <summary>
    /// One entry is drawn uniformly per SpawnEnemy call, so listing an archetype twice doubles its
    /// chance; an empty array makes SpawnEnemy return 0.
    /// </summary>
    public Archetype[] SpawnTypes;
    
    /// <summary>
    /// Set in Awake from the object tagged GameManager; every difficulty check, GetTotalLuck and
    /// InstantiateEnemy read it, so none of them can run before Awake.
    /// </summary>
    GameManager m_gameManager;
    /// <summary>
    /// The shared signature of every Spawn method, so the weighted tables can hold any of them; the
    /// returned int is what SpawnRandomWeighted tests against zero.
    /// </summary>
    private delegate int SpawnFunction(Module a_module, int a_levelNumber, float a_difficultyScaler);

    void Awake()
    {
        m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Sums GetTotalLuck of every Player in the first NumPlayers slots of ActivePlayers, skipping
    /// empty slots and objects without a Player component; with no players the result is 0.
    /// </summary>
    private float GetTotalLuck()
    {
        float luck = 0;
        for (int i = 0; i < m_gameManager.NumPlayers; ++i)
        {
            if (m_gameManager.ActivePlayers[i] != null)
            {
                Player player = m_gameManager.ActivePlayers[i].GetComponent<Player>();
                if (player != null)
                {
                    luck += player.GetTotalLuck();
                }
            }
        }

        return luck;
    }

    /// <summary>
    /// Spawns an enemy depending on spawner archetype
    /// </summary>
    /// <param name="a_module">Module the Enemy is being spawned in</param>
    /// <param name="a_levelNumber">Level that controls the behaviors or way of the enemy</param>
    public int SpawnEnemy(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        if (SpawnTypes.Length == 0)  //Designer has turned off this spawner.  Possibly for testing.
        {
            return 0;
        }

        // Integer Random.Range excludes its upper bound, so the draw covers exactly the valid
        // indices of SpawnTypes.
        switch (SpawnTypes[Random.Range(0, SpawnTypes.Length)])
        {
            case Archetype.Brute:
            {
                return SpawnBrute(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Fly:
            {
                return SpawnFly(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Grunt:
            {
                return SpawnGrunt(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.GruntMage:
            {
                return SpawnGruntMage(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.MamaFly:
            {
                return SpawnMamaFly(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Worm:
            {
                return SpawnWorm(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.SpitWorm:
            {
                return SpawnSpitWorm(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.SpitFly:
            {
                return SpawnSpitFly(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Suicide:
            {
                return SpawnSuicide(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Alchemist:
            {
                return SpawnAlchemist(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.Stalker:
            {
                return SpawnStalker(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.FlyingEnemy:
            {
                return SpawnFlyingEnemy(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.GroundEnemySmall:
            {
                return SpawnGroundEnemySmall(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.GroundEnemyLarge:
            {
                return SpawnGroundEnemyLarge(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.RangedEnemy:
            {
                return SpawnRangedEnemy(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.SmallGroundOrFlying:
            {
                return SpawnSmallGroundOrFlying(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.WormEnemy:
            {
                return SpawnWormEnemy(a_module, a_levelNumber, a_difficultyScaler);
            }
            case Archetype.DemonPot:
            {
                return SpawnDemonPot(a_module, a_levelNumber, a_difficultyScaler);
            }
            // Reached for Invalid; logs an error, and the method then returns 0 without spawning.
            default:
            {
                Debug.LogError("No archetype set for spawner");
                break;
            }
        }

        return 0;
    }

    /// <summary>
    /// Both functions have no level check and always return non-zero, so exactly one worm of either
    /// kind appears, at even odds.
    /// </summary>
    private int SpawnWormEnemy(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 1, 1 };
        SpawnFunction[] SpawnFuncs = { SpawnWorm, SpawnSpitWorm };

        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    /// <summary>
    /// The weights total 27, so Grunt is drawn first with chance 5/27. If a draw is refused by a
    /// level check (Stalker, SpitFly, Alchemist), its weight drops out and another entry is drawn.
    /// </summary>
    private int SpawnSmallGroundOrFlying(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 5, 3, 5, 1, 5, 5, 3 };
        SpawnFunction[] SpawnFuncs = { SpawnGrunt, SpawnGruntMage, SpawnStalker, SpawnSuicide, SpawnFly, SpawnSpitFly, SpawnAlchemist };

        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    /// <summary>
    /// SpitWorm and GruntMage have no level check, so drawing either ends the loop; SpitFly and
    /// Alchemist may be refused at low levels, after which the remaining weights are drawn again.
    /// </summary>
    private int SpawnRangedEnemy(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 8, 5, 1, 1 };
        SpawnFunction[] SpawnFuncs = { SpawnSpitWorm, SpawnGruntMage, SpawnSpitFly, SpawnAlchemist };

        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    /// <summary>
    /// The total weight is 28. Below Brute's level threshold, a drawn Brute returns 0 and the draw
    /// is repeated over the remaining 18.
    /// </summary>
    private int SpawnGroundEnemyLarge(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 10, 7, 4, 3, 3, 1 };
        SpawnFunction[] SpawnFuncs = { SpawnBrute, SpawnWorm, SpawnSpitWorm, SpawnStalker, SpawnGrunt, SpawnSuicide };

        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    /// <summary>
    /// A drawn DemonPot always returns 0, even when it spawns, so the loop keeps drawing and can
    /// place a second enemy from this table.
    /// </summary>
    private int SpawnGroundEnemySmall(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 10, 4, 6, 2, 1 };
        SpawnFunction[] SpawnFuncs = { SpawnGrunt, SpawnGruntMage, SpawnStalker, SpawnSuicide, SpawnDemonPot };
        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    /// <summary>
    /// The total weight is 21. Below level 4, MamaFly returns 0, and Alchemist and SpitFly have
    /// their own thresholds, so at low levels the draw falls back to Fly.
    /// </summary>
    private int SpawnFlyingEnemy(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int[] SpawnWeights = { 8, 8, 4, 1 };
        SpawnFunction[] SpawnFuncs = { SpawnFly, SpawnSpitFly, SpawnAlchemist, SpawnMamaFly };

        return SpawnRandomWeighted(a_module, a_levelNumber, a_difficultyScaler, SpawnWeights, SpawnFuncs);
    }

    private int SpawnAlchemist(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Alchemists need level 5 outside Rage difficulty, or level 3 in Rage; below that nothing
        // spawns and 0 is returned.
        if (m_gameManager.Difficulty != GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 5)
        {
            return 0;
        }
        else if (m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 3)
        {
            return 0;
        }

        // Variant 0 is the plain Alchemist. From level 7, or at any allowed level in Rage,
        // Random.Range(0, 3) picks 0, 1 or 2 evenly, adding the Lightning and Ice variants.
        int archetype = 0;
        if (a_levelNumber >= 7 || m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage)
        {
            archetype = Random.Range(0, 3);
        }

        switch (archetype)
        {
            case 0:
                {
                    InstantiateEnemy(a_module, "Characters/Enemies/Alchemist", a_levelNumber, a_difficultyScaler);
                    break;
                }
            case 1:
                {
                    InstantiateEnemy(a_module, "Characters/Enemies/LightningAlchemist", a_levelNumber, a_difficultyScaler);
                    break;
                }
            case 2:
                {
                    InstantiateEnemy(a_module, "Characters/Enemies/IceAlchemist", a_levelNumber, a_difficultyScaler);
                    break;
                }
            default:
                {
                    InstantiateEnemy(a_module, "Characters/Enemies/Alchemist", a_levelNumber, a_difficultyScaler);
                    break;
                }
        }
        //used with encounters
        if (a_levelNumber == 5)
        {
            return 12;
        }
        else if (a_levelNumber == 6 || a_levelNumber == 7)
        {
            return 10;
        }
        return 8;
    }

    /// <summary>
    /// Chance to spawn stalker
    /// </summary>
    /// <param name="a_module">Module the grunt will be created in</param>
    /// <param name="a_levelNumber">Level Number is mostly used for odd designer thinking</param>
    private int SpawnStalker(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Stalkers need level 3 or more outside Rage, or level 2 or more in Rage.
        if (m_gameManager.Difficulty != GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 3)
        {
            return 0;
        }
        else if (m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 2)
        {
            return 0;
        }

        int level = a_levelNumber;
        // With 10% chance the level is shifted by Random.Range(-2, 3), an integer from -2 to +2,
        // and clamped to 1..9; for example, level 2 shifted by -2 gives 0, which is clamped to 1.
        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
        {
            level = Mathf.Clamp(a_levelNumber + Random.Range(-2, 3), 1, 9);
        }

        InstantiateEnemy(a_module, "Characters/Enemies/Stalker", level, a_difficultyScaler);

        return 9;
    }

    /// <summary>
    /// Spawns SpitFly
    /// </summary>
    /// <param name="a_module">Module the grunt will be created in</param>
    /// <param name="a_levelNumber">Level Number is mostly used for odd designer thinking</param>
    private int SpawnSpitFly(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // The same level threshold as SpawnStalker, but the level is passed on without
        // fluctuation.
        if (m_gameManager.Difficulty != GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 3)
        {
            return 0;
        }
        else if (m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 2)
        {
            return 0;
        }

        InstantiateEnemy(a_module, "Characters/Enemies/SpitFly", a_levelNumber, a_difficultyScaler);

        return 9;
    }

    /// <summary>
    /// Chance to spawn Suicide
    /// </summary>
    /// <param name="a_module">Module the grunt will be created in</param>
    /// <param name="a_levelNumber">Level Number is mostly used for odd designer thinking</param>
    private int SpawnSuicide(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Integer Random.Range excludes its top, so num runs from level-2 to level+1 before
        // clamping to 1..9. At level 4 that is 2..5: 2 or 3 gives SuicideGrunt, and 4 or 5 gives
        // one of the other two variants. num only chooses the prefab; the enemy still gets
        // a_levelNumber.
        int num = Mathf.Clamp(Random.Range(a_levelNumber - 2, a_levelNumber + 2), 1, 9);
        switch (num)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                {
                    InstantiateEnemy(a_module, "Characters/Enemies/SuicideGrunt", a_levelNumber, a_difficultyScaler);
                    break;
                }
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                {
                    // Chooses between the fast and the burning variant on the result of
                    // DravalixMath.FiftyFifty().
                    if (DravalixMath.FiftyFifty())
                    {
                        InstantiateEnemy(a_module, "Characters/Enemies/SuicideGruntFast", a_levelNumber, a_difficultyScaler);
                    }
                    else
                    {
                        InstantiateEnemy(a_module, "Characters/Enemies/BurningSuicideGrunt", a_levelNumber, a_difficultyScaler);
                    }
                    break;
                }
        }

        // Returns 3 whichever variant spawned.
        return 3;
    }

    /// <summary>
    /// Spawns Spit Worm
    /// </summary>
    private int SpawnSpitWorm(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        InstantiateEnemy(a_module, "Characters/Enemies/SpitWorm", a_levelNumber, a_difficultyScaler);
        return 6;
    }

    private int SpawnBrute(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Brutes need level 4 or more outside Rage, or level 3 or more in Rage.
        if (m_gameManager.Difficulty != GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 4)
        {
            return 0;
        }
        else if (m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage && a_levelNumber < 3)
        {
            return 0;
        }

        int level = a_levelNumber;
        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
        {
            level = Mathf.Clamp(a_levelNumber + Random.Range(-2, 3), 1, 9);
        }

        InstantiateEnemy(a_module, "Characters/Enemies/Brute", level, a_difficultyScaler);
        return 11;
    }

    private int SpawnDemonPot(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Spawns in Rage or from level 2 upward, and returns 0 either way, so callers cannot tell
        // from the result whether a DemonPot appeared.
        bool canSpawn = m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage || a_levelNumber > 1;
        if (canSpawn)
        {
            InstantiateEnemy(a_module, "Characters/Enemies/DemonPot", a_levelNumber, a_difficultyScaler);
        }
        return 0;
    }

    /// <summary>
    /// Spawns a grunt (mostly to wrap spawning grunts in one place
    /// </summary>
    /// <param name="a_module">Module the grunt will be created in</param>
    /// <param name="a_levelNumber">Level Number is mostly used for odd designer thinking</param>
    private int SpawnGrunt(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int level = a_levelNumber;
        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
        {
            level = Mathf.Clamp(a_levelNumber + Random.Range(-2, 3), 1, 9);
        }

        // The golden chance is 1% plus a quarter of the players' summed luck: 1% at luck 0, 51% at
        // luck 2, and certain from luck 3.96 up. A golden grunt always gets behaviour level 6,
        // which InstantiateEnemy may still raise in Rage.
        if (Random.Range(0.0f, 1.0f) <= 0.01f + GetTotalLuck() * 0.25f)
        {
            InstantiateEnemy(a_module, "Characters/Enemies/GoldenGrunt", 6, a_difficultyScaler);
        }
        else
        {
            // Uses the unfluctuated a_levelNumber. The threshold 1.1 - 0.1*level gives a plain
            // Grunt at 100% at level 1 (a float Random.Range tops out at 1.0), 60% at level 5 and
            // about 20% at level 9.
            if (Random.Range(0.0f, 1.0f) <= 1.1f - a_levelNumber * 0.1f)
            {
                InstantiateEnemy(a_module, "Characters/Enemies/Grunt", level, a_difficultyScaler);
            }
            else
            {
                InstantiateEnemy(a_module, "Characters/Enemies/ShieldGrunt", level, a_difficultyScaler);
            }
        }
        // Uses the possibly fluctuated level, and is returned for a golden grunt too.
        return 3 + level;
    }

    private int SpawnGruntMage(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        int level = a_levelNumber;
        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
        {
            level = Mathf.Clamp(a_levelNumber + Random.Range(-2, 3), 1, 9);
        }

        // The threshold 1.1 - 0.05*level makes a plain GruntMage certain at levels 1 and 2, 75% at
        // level 7 and 65% at level 9; otherwise a ShieldGruntMage spawns.
        if (Random.Range(0.0f, 1.0f) <= 1.1f - a_levelNumber * 0.05f)
        {
            InstantiateEnemy(a_module, "Characters/Enemies/GruntMage", level, a_difficultyScaler);
        }
        else
        {
            InstantiateEnemy(a_module, "Characters/Enemies/ShieldGruntMage", level, a_difficultyScaler);
        }            
        return 5 + level;
    }

    private int SpawnMamaFly(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Nothing spawns below level 4. Levels 4-6 return 15 and levels 7-9 return 12. Any other
        // value, including 0 or above 9, spawns nothing and returns 0.
        switch (a_levelNumber)
        {
            case 1:
            case 2:
            case 3:
                return 0;
            case 4:
            case 5:
            case 6:
                InstantiateEnemy(a_module, "Characters/Enemies/MamaFly", a_levelNumber, a_difficultyScaler);
                return 15;
            case 7:
            case 8:
            case 9:
                InstantiateEnemy(a_module, "Characters/Enemies/MamaFly", a_levelNumber, a_difficultyScaler);
                return 12;
            default:
                return 0;
        }
    }

    private int SpawnFly(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        // Level 1 always gets a small fly (LoveBugSmall 10% of the time) and returns 6; levels
        // outside 1..9 spawn nothing and return 0.
        switch (a_levelNumber)
        {
            case 1:
                {
                    if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                    {
                        InstantiateEnemy(a_module, "Characters/Enemies/LoveBugSmall", a_levelNumber, a_difficultyScaler);
                    }
                    else
                    {
                        InstantiateEnemy(a_module, "Characters/Enemies/FlySmall", a_levelNumber, a_difficultyScaler);
                    }
                    return 6;
                }
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                {
                    // The small-fly chance is 1 - (level-1)*0.25: 75% at level 2, 50% at 3, 25% at
                    // 4, and none at 5 or 6, because Random.Range never exceeds 1.0. The return
                    // value falls from 4 at level 2 to 2 at level 3 and 1 at level 4.
                    if (Random.Range(0.0f, 1.0f) > (a_levelNumber - 1) * 0.25f)
                    {
                        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/LoveBugSmall", a_levelNumber, a_difficultyScaler);
                        }
                        else
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/FlySmall", a_levelNumber, a_difficultyScaler);
                        }
                        if (a_levelNumber == 2)
                        {
                            return 4;
                        }
                        else if (a_levelNumber == 3)
                        {
                            return 2;
                        }
                        return 1; //used with encounters
                    }
                    else
                    {
                        // The fire chance is (level-2)*0.05: zero at level 2, 10% at level 4 and
                        // 20% at level 6. A fire fly returns 4, a regular fly 3.
                        if (Random.Range(0.0f, 1.0f) < (a_levelNumber - 2) * 0.05f)
                        {
                            if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                            {
                                InstantiateEnemy(a_module, "Characters/Enemies/LoveBugBurning", a_levelNumber, a_difficultyScaler);
                            }
                            else
                            {
                                InstantiateEnemy(a_module, "Characters/Enemies/FireFly", a_levelNumber, a_difficultyScaler);
                            }
                            return 4;
                        }
                        else
                        {
                            if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                            {
                                InstantiateEnemy(a_module, "Characters/Enemies/LoveBug", a_levelNumber, a_difficultyScaler);
                            }
                            else
                            {
                                InstantiateEnemy(a_module, "Characters/Enemies/Fly", a_levelNumber, a_difficultyScaler);
                            }
                            return 3;
                        }
                    }
                }
            case 7:
            case 8:
            case 9:
                {
                    // The same fire-versus-regular split as the middle levels, with a fire chance
                    // of 25% at level 7, 30% at 8 and 35% at 9.
                    if (Random.Range(0.0f, 1.0f) < (a_levelNumber - 2) * 0.05f)
                    {
                        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/LoveBugBurning", a_levelNumber, a_difficultyScaler);
                        }
                        else
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/FireFly", a_levelNumber, a_difficultyScaler);
                        }
                        return 4;
                    }
                    else
                    {
                        if (Random.Range(0.0f, 1.0f) < ENEMY_LEVEL_FLUCTUATION_CHANCE)
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/LoveBug", a_levelNumber, a_difficultyScaler);
                        }
                        else
                        {
                            InstantiateEnemy(a_module, "Characters/Enemies/Fly", a_levelNumber, a_difficultyScaler);
                        }
                        return 3;
                    }
                }
            default:
                return 0;
        }
    }

    private int SpawnWorm(Module a_module, int a_levelNumber, float a_difficultyScaler)
    {
        InstantiateEnemy(a_module, "Characters/Enemies/Worm", a_levelNumber, a_difficultyScaler);
        return 5;
    }

    /// <summary>
    /// Draws a function with probability proportional to its weight, calls it, and zeroes that
    /// weight, so each function is tried at most once per call. It stops at the first non-zero
    /// result, or returns 0 once every weight is used. The weights array is changed in place; each
    /// caller builds a new array per call.
    /// </summary>
    private int SpawnRandomWeighted(Module a_module, int a_levelNumber, float a_difficultyScaler, int[] SpawnWeights, SpawnFunction[] SpawnFuncs)
    {
        int returnVal = 0;
        int totalSpawnWeight = 0;
        foreach (int weight in SpawnWeights)
        {
            totalSpawnWeight += weight;
        }

        while (returnVal == 0 && totalSpawnWeight > 0) // check if enough room for an enemy before spawning
        {
            // Walks the cumulative weights. With {8, 5, 1, 1} and a draw of 10, subtracting 8
            // leaves 2 and subtracting 5 goes negative, so index 1 is chosen. Zero weights never
            // push the value below 0, so they are never chosen.
            int weightedSpawnNum = Random.Range(0, totalSpawnWeight);
            for (int i = 0; i < SpawnWeights.Length; ++i)
            {
                weightedSpawnNum -= SpawnWeights[i];
                if (weightedSpawnNum < 0)
                {
                    returnVal = SpawnFuncs[i](a_module, a_levelNumber, a_difficultyScaler);
                    totalSpawnWeight -= SpawnWeights[i];
                    SpawnWeights[i] = 0; // don't let it spawn this pattern again this round
                    break;
                }
            }
        }
        return returnVal;
    }

    /// <summary>
    /// Instantiates the prefab at the spawner's position, sets Enemy.DifficultyLevel, calls
    /// Character.MoveToOptimalPosition with no direction, and reports the enemy to the module. The
    /// prefab must carry Enemy and Character components, since both are used without a null check.
    /// </summary>
    private void InstantiateEnemy(Module a_module, string a_path, int a_behaviorLevel, float a_difficultyScaler)
    {
        // In Rage the behaviour level rises by Random.Range(1, 4), that is 1 to 3, capped at 9;
        // level 8 plus 3 gives 9.
        if (m_gameManager.Difficulty == GameManager.GameDifficulty.DIFFICULTY_Rage)
        {
            // harder behaviors in rage
            a_behaviorLevel = Mathf.Min(a_behaviorLevel + Random.Range(1, 4), 9);
        }

        GameObject enemy = Instantiate(Resources.Load(a_path), transform.position, Quaternion.identity) as GameObject;
        enemy.GetComponent<Enemy>().DifficultyLevel = a_behaviorLevel;
        enemy.GetComponent<Character>().MoveToOptimalPosition(transform.position, Direction.DIRECTION_None);
        a_module.UpdateCurrentEnemyRoomCount(enemy);
    }

    /// <summary>
    /// Editor marker: cyan by default and gray when SpawnTypes is empty. Each listed group
    /// archetype, or Invalid, recolours it, so the last such entry in the array decides;
    /// single-enemy archetypes leave the colour unchanged.
    /// </summary>
    public void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        if (SpawnTypes.Length == 0)
        {
            Gizmos.color = Color.gray;
        }

        for (int i = 0; i < SpawnTypes.Length; i++)
        {
            if (SpawnTypes[i] == Archetype.WormEnemy)
                Gizmos.color = Color.yellow;
            else if (SpawnTypes[i] == Archetype.FlyingEnemy)
                Gizmos.color = Color.green;
            else if (SpawnTypes[i] == Archetype.GroundEnemyLarge)
                Gizmos.color = Color.red;
            else if (SpawnTypes[i] == Archetype.RangedEnemy)
                Gizmos.color = Color.magenta;
            else if (SpawnTypes[i] == Archetype.SmallGroundOrFlying)
                Gizmos.color = Color.white;
            else if (SpawnTypes[i] == Archetype.Invalid)
                Gizmos.color = Color.gray;
        }

        Gizmos.DrawSphere(transform.position, 2.5f);
    }
}
