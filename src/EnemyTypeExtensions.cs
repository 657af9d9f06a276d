/*
 * Maps each EnemyType to the prefab path it is loaded from and to the name shown for it, and
 * creates enemies from those prefabs. Spawn depends on ResourcePath, so a type needs a path case
 * before it can be spawned. EnemyName needs a separate case for the same type, and both methods
 * throw for a type they do not list. Names are grouped more coarsely than prefabs: several
 * variants share one label, and the final boss takes its name from the story state at the moment
 * of the call.
 */
using UnityEngine;
using System;

public static class EnemyTypeExtensions {

    /// <summary>
    /// Paths are relative to a Unity Resources folder and are spelled out one by one because they
    /// do not follow the enum names. For example, ENEMY_SmallFly maps to
    /// Characters/Enemies/FlySmall and ENEMY_Lovebug to LoveBug, so a new enemy needs a
    /// hand-written case that matches its prefab's actual file name and folder.
    /// </summary>
    public static string ResourcePath(this EnemyType a_enemy) {
        switch (a_enemy) {
            case EnemyType.ENEMY_Grunt :
                return "Characters/Enemies/Grunt";
            case EnemyType.ENEMY_Fly :
                return "Characters/Enemies/Fly";
            case EnemyType.ENEMY_SpitFly :
                return "Characters/Enemies/SpitFly";
            case EnemyType.ENEMY_SmallFly :
                return "Characters/Enemies/FlySmall";
            case EnemyType.ENEMY_FireFly :
                return "Characters/Enemies/FireFly";
            case EnemyType.ENEMY_Lovebug :
                return "Characters/Enemies/LoveBug";
            case EnemyType.ENEMY_LovebugFire :
                return "Characters/Enemies/LoveBugBurning";
            case EnemyType.ENEMY_LovebugSmall :
                return "Characters/Enemies/LoveBugSmall";
            case EnemyType.ENEMY_FrozenOrb :
                return "Characters/Enemies/FrozenOrb";
            // Most bosses load from the Bosses subfolder, but nothing derives this. The sister
            // bosses below load from the plain Enemies folder under a MiniBoss prefix.
            case EnemyType.ENEMY_Turret :
                return "Characters/Enemies/Bosses/Turret";
            case EnemyType.ENEMY_Dragon :
                return "Characters/Enemies/Bosses/DragonHead";
            case EnemyType.ENEMY_Snail :
                return "Characters/Enemies/Bosses/Snail";
            case EnemyType.ENEMY_Humbaba :
                return "Characters/Enemies/Bosses/Humbaba";
            case EnemyType.ENEMY_BossStalker :
                return "Characters/Enemies/Bosses/StalkerBoss";
            case EnemyType.ENEMY_AstralTear :
                return "Characters/Enemies/AstralTear";
            case EnemyType.ENEMY_Stalker :
                return "Characters/Enemies/Stalker";
            case EnemyType.ENEMY_ShieldStalker :
                return "Characters/Enemies/ShieldStalker";
            case EnemyType.ENEMY_BossGrunt :
                return "Characters/Enemies/Bosses/BossGrunt";
            case EnemyType.ENEMY_ShieldGrunt :
                return "Characters/Enemies/ShieldGrunt";
            case EnemyType.ENEMY_ShieldGruntMage :
                return "Characters/Enemies/ShieldGruntMage";
            case EnemyType.ENEMY_GruntMage :
                return "Characters/Enemies/GruntMage";
            case EnemyType.ENEMY_BossSister :
                return "Characters/Enemies/MiniBossMamaFlySister";
            case EnemyType.ENEMY_BossPoisonSister :
                return "Characters/Enemies/MiniBossMamaFlySisterP";
            case EnemyType.ENEMY_BossWorm :
                return "Characters/Enemies/Bosses/BossWorm";
            case EnemyType.ENEMY_SpitWorm :
                return "Characters/Enemies/SpitWorm";
            case EnemyType.ENEMY_BossBruteAOE :
                return "Characters/Enemies/Bosses/BossBruteAOE";
            case EnemyType.ENEMY_BossBruteAreaDenial :
                return "Characters/Enemies/Bosses/BossBruteAreaDenial";
            case EnemyType.ENEMY_BossPlayerMemnon :
                return "Characters/Enemies/Bosses/BossMemnon";
            case EnemyType.ENEMY_BossPlayerGilgamesh :
                return "Characters/Enemies/Bosses/BossGilgamesh";
            case EnemyType.ENEMY_BossPlayerChulainn :
                return "Characters/Enemies/Bosses/BossChulainn";
            case EnemyType.ENEMY_BossPlayerGhat :
                return "Characters/Enemies/Bosses/BossGhat";
            case EnemyType.ENEMY_BossPlayerMidas :
                return "Characters/Enemies/Bosses/BossMidas";
            case EnemyType.ENEMY_BossPlayerHanuman :
                return "Characters/Enemies/Bosses/BossHanuman";
            case EnemyType.ENEMY_BossPlayerTheseus :
                return "Characters/Enemies/Bosses/BossTheseus";
            case EnemyType.ENEMY_WormBossAppendage :
                return "Characters/Enemies/Bosses/BossWormAppendage";
            case EnemyType.ENEMY_SuicideGrunt :
                return "Characters/Enemies/SuicideGrunt";
            case EnemyType.ENEMY_FinalBoss :
                return "Characters/Enemies/Bosses/BossFinal";
            case EnemyType.ENEMY_SonOfGrunty :
                return "Characters/Enemies/Bosses/SonOfGrunty";
            case EnemyType.ENEMY_Alchemist :
                return "Characters/Enemies/Alchemist";
            case EnemyType.ENEMY_Brute :
                return "Characters/Enemies/Brute";
            case EnemyType.ENEMY_DemonPot :
                return "Characters/Enemies/DemonPot";
            case EnemyType.ENEMY_SmallFlySerket :
                return "Characters/Enemies/FlySmallSerket";
            case EnemyType.ENEMY_GoldenGrunt :
                return "Characters/Enemies/GoldenGrunt";
            case EnemyType.ENEMY_MamaFly :
                return "Characters/Enemies/MamaFly";
            case EnemyType.ENEMY_SuicideGruntFast :
                return "Characters/Enemies/SuicideGruntFast";
            case EnemyType.ENEMY_Worm :
                return "Characters/Enemies/Worm";
            case EnemyType.ENEMY_BossAlchemist :
                return "Characters/Enemies/Bosses/BossAlchemist";
        }

        // Reached for any type without a case. Spawn calls this first, so an unmapped type fails
        // here before anything is loaded or created.
        throw new Exception("Resource path not set for enemy type");
    }

    /// <summary>
    /// Loads the prefab named by ResourcePath and creates a new copy at a_position with identity
    /// rotation, then returns that copy's Enemy component; every call adds another instance to the
    /// scene.
    /// </summary>
    public static Enemy Spawn (this EnemyType a_enemy, Vector3 a_position) {
        // If nothing exists at the path, Resources.Load returns null and Instantiate throws. If
        // the loaded asset is not a GameObject, the as-cast gives null and the GetComponent call
        // throws. If the prefab has no Enemy component, the method returns null instead of
        // failing.
        return (GameObject.Instantiate(Resources.Load(ResourcePath(a_enemy)), a_position, Quaternion.identity) as GameObject).GetComponent<Enemy>();
    }

    /// <summary>
    /// Unlike ResourcePath, this collapses variants into one label: ENEMY_ShieldGrunt and
    /// ENEMY_GoldenGrunt both come out as Grunt, so the exact type cannot be recovered from the
    /// returned string.
    /// </summary>
    public static string EnemyName(this EnemyType a_type) {
        switch (a_type) {
            case EnemyType.ENEMY_Grunt:
            case EnemyType.ENEMY_ShieldGrunt:
            case EnemyType.ENEMY_GoldenGrunt:
                return Localize.String("Grunt");
            case EnemyType.ENEMY_ShieldGruntMage:
            case EnemyType.ENEMY_GruntMage:
                return Localize.String("Grunt Mage");
            case EnemyType.ENEMY_SuicideGrunt:
            case EnemyType.ENEMY_SuicideGruntFast:
                return Localize.String("Suicide Grunt");
            // The Lovebug variants reuse the plain fly labels: ENEMY_Lovebug shows as Fly,
            // ENEMY_LovebugSmall as Small Fly and ENEMY_LovebugFire as Fire Fly.
            case EnemyType.ENEMY_Fly:
            case EnemyType.ENEMY_Lovebug:
                return Localize.String("Fly");
            case EnemyType.ENEMY_SmallFly:
            case EnemyType.ENEMY_LovebugSmall:
                return Localize.String("Small Fly");
            case EnemyType.ENEMY_SpitFly:
                return Localize.String("Spit Fly");
            case EnemyType.ENEMY_FireFly:
            case EnemyType.ENEMY_LovebugFire:
                return Localize.String("Fire Fly");
            case EnemyType.ENEMY_MamaFly:
                return Localize.String("Mama Fly");
            case EnemyType.ENEMY_Worm:
                return Localize.String("Worm");
            case EnemyType.ENEMY_SpitWorm:
                return Localize.String("Spit Worm");
            case EnemyType.ENEMY_Stalker:
            case EnemyType.ENEMY_ShieldStalker:
                return Localize.String("Stalker");
            case EnemyType.ENEMY_Brute:
                return Localize.String("Brute");
            case EnemyType.ENEMY_Alchemist:
                return Localize.String("Alchemist");
            case EnemyType.ENEMY_DemonPot:
                return Localize.String("Demon Pot");
            case EnemyType.ENEMY_BossGrunt:
                return Localize.String("Grunty");
            case EnemyType.ENEMY_BossWorm:
            // The appendage type shares the worm boss label The Maw.
            case EnemyType.ENEMY_WormBossAppendage:
                return Localize.String("The Maw");
            case EnemyType.ENEMY_BossSister:
            case EnemyType.ENEMY_BossPoisonSister:
                return Localize.String("The Sisters");
            case EnemyType.ENEMY_BossAlchemist:
                return Localize.String("The Alchemist");
            case EnemyType.ENEMY_SonOfGrunty:
                return Localize.String("Son Of Grunty");
            case EnemyType.ENEMY_Dragon:
                return Localize.String("The Burrower");
            case EnemyType.ENEMY_Turret:
                return Localize.String("The Automaton");
            case EnemyType.ENEMY_Snail:
                return Localize.String("The Hermit");
            // Three separate types, including ENEMY_FrozenOrb and ENEMY_AstralTear, all display as
            // Humbaba.
            case EnemyType.ENEMY_FrozenOrb:
            case EnemyType.ENEMY_Humbaba:
            case EnemyType.ENEMY_AstralTear:
                return Localize.String("Humbaba");
            case EnemyType.ENEMY_BossPlayerMemnon:
                return Localize.String("Memnon");
            case EnemyType.ENEMY_BossPlayerTheseus:
                return Localize.String("Theseus");
            case EnemyType.ENEMY_BossPlayerGilgamesh:
                return Localize.String("Gilgamesh");
            case EnemyType.ENEMY_BossPlayerChulainn:
                return Localize.String("Chulainn");
            case EnemyType.ENEMY_BossPlayerGhat:
                return Localize.String("Ghat");
            case EnemyType.ENEMY_BossPlayerMidas:
                return Localize.String("Midas");
            case EnemyType.ENEMY_BossPlayerHanuman:
              return Localize.String("Hanuman");
            // The final boss has no fixed name. StoryManager.GetAstralBoss() is read on every
            // call, and its BossType is mapped to the same keys used by the matching
            // ENEMY_BossPlayer cases, so the shown name changes if the story state changes between
            // calls.
            case EnemyType.ENEMY_FinalBoss :
              switch (StoryManager.GetAstralBoss()) {
                case BossType.BOSS_Memnon:
                  return Localize.String("Memnon");
                case BossType.BOSS_Theseus:
                  return Localize.String("Theseus");
                case BossType.BOSS_Gilgamesh:
                    return Localize.String("Gilgamesh");
                case BossType.BOSS_Chulainn:
                    return Localize.String("Chulainn");
                case BossType.BOSS_Ghat:
                    return Localize.String("Ghat");
                case BossType.BOSS_Midas:
                    return Localize.String("Midas");
                case BossType.BOSS_Hanuman:
                    return Localize.String("Hanuman");
                // Any other astral boss value throws, and the message calls GetAstralBoss() a
                // second time to report that value.
                default:
                  throw new Exception("No Final Boss Name Defined For: " + a_type + ", " + StoryManager.GetAstralBoss());
              }
            // Every enemy type not listed above throws here, so adding an EnemyType needs a name
            // case here as well as a path case.
            default:
                throw new Exception("No Enemy Name Defined For: " + a_type);
        }
    }

}
