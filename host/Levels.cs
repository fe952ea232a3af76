/*
 * Registers the game's prefabs and scenes with the engine. There is a Player prefab and two
 * sub-level prefabs that share it and differ only in the guard's path type. Ten level scenes each
 * build a LevelController holding both sub-levels. The Main and Entry scenes follow, then three
 * demo scenes that build nothing. Scene builders are lambdas, so their objects are made whenever
 * the engine runs them and not during Register.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the prefabs (Player, FloatText, FloatText2, SubLevelA, SubLevelB) and the scenes that use them.
/// </summary>
public static class Levels
{
    /// <summary>
    /// These arrays run in parallel: entry i gives item i its score and local position. They must
    /// keep the same length, because SubLevel loops over scores and indexes positions with the same
    /// i.
    /// </summary>
    private static readonly int[] scores = { 5, 10, 20, 5, 10 };
    private static readonly Vector3[] itemPositions = { new Vector3(0, 0, 2), new Vector3(0, 0, 4), new Vector3(0, 0, 6), new Vector3(-3, 0, 3), new Vector3(3, 0, 3) };

    public static void Register()
    {
        GameObject player = Engine.Prefab(Player);
        // Both sub-level prefabs hold the same player prefab object.
        List<GameObject> subLevels = new List<GameObject>
        {
            Engine.Prefab(() => SubLevel("SubLevelA", player, PathType.ping)),
            Engine.Prefab(() => SubLevel("SubLevelB", player, PathType.circle))
        };
        for (int i = 1; i <= 10; i++)
        {
            // Every level scene gets the same list object holding both sub-level prefabs, captured
            // by the lambda rather than copied.
            Engine.RegisterScene("level_" + i, () => Go("Level", null, typeof(LevelController)).GetComponent<LevelController>().levels = subLevels);
        }
        Engine.RegisterScene("Main", MainScene.Create);
        Engine.RegisterScene("Entry", () => Go("Entry", null, typeof(Entry)));
        foreach (string demo in new[] { "AnalyticsEntry", "PushDemo", "SocialDemo" })
        {
            // Demo scenes register an empty builder, so loading one creates no objects.
            Engine.RegisterScene(demo, () => { });
        }
    }

    private static GameObject FloatText(string name)
    {
        GameObject text = Go(name, null, typeof(RectTransform), typeof(WorldSpaceCanvas));
        Go("Label", text.transform, typeof(RectTransform), typeof(UIText), typeof(Text));
        return text;
    }

    private static GameObject Player()
    {
        GameObject go = Go("Player", null, typeof(Rigidbody), typeof(CapsuleCollider), typeof(Player));
        go.tag = "Player";
        go.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        Player player = go.GetComponent<Player>();
        player.walkSpeed = 2;
        player.floatTxt = Engine.Prefab(() => FloatText("FloatText"));
        player.floatTxt2 = Engine.Prefab(() => FloatText("FloatText2"));
        player.pickUpClip = new AudioClip("pickup");
        // This makes 27 skin children, skin0 to skin26, each with an Animator and a Backpack
        // holding bag0 to bag8.
        for (int i = 0; i < 27; i++)
        {
            GameObject skin = Go("skin" + i, go.transform, typeof(Animator));
            Children(Go("Backpack", skin.transform, typeof(Backpack)).transform, "bag", 9);
        }
        player.idleModel = Go("IdleModel", go.transform);
        Children(player.idleModel.transform, "idle", 9);
        return go;
    }

    private static GameObject SubLevel(string name, GameObject player, PathType pathType)
    {
        GameObject level = Go(name, null, typeof(LevelInit));
        level.GetComponent<LevelInit>().player = player;
        Transform root = level.transform;
        for (int i = 0; i < scores.Length; i++)
        {
            GameObject item = Go("item" + i, root, itemPositions[i], typeof(BoxCollider), typeof(Item));
            // Only the score is written here, so this relies on Item already holding an ItemAtr.
            item.GetComponent<Item>().itemAtr.score = scores[i];
            Go("mesh", item.transform, typeof(MeshRenderer));
        }
        GameObject key = Go("Key", root, new Vector3(0, 0, 8), typeof(BoxCollider), typeof(GameHandle));
        Go("base", key.transform, typeof(MeshRenderer));
        Go("spin", key.transform);
        GameObject car = Go("Car", root, new Vector3(0, 0, 10), typeof(Car));
        // Only Car is in the type list, so this line relies on adding Car bringing a BoxCollider
        // with it.
        car.GetComponent<BoxCollider>().size = new Vector3(6, 2, 2);
        car.GetComponent<Car>().audioClip = new AudioClip("car");
        Children(car.transform, "car", 9);
        GameObject carport = Go("Carport", root, new Vector3(-8, 0, 10), typeof(Carport));
        // The carport holds nine inactive children, car0 to car8, the same count as the car
        // children under Car.
        Many("car", 9, n => Hidden(Go(n, carport.transform)));
        Go("Door", root, new Vector3(-5, 0, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(Door));
        Wall("Wall", root, new Vector3(0, 1, -3), new Vector3(4, 2, 0.5f));
        Wall("Wall2", root, new Vector3(8, 1, 10.5f), new Vector3(2, 2, 1));

        GameObject guard = Go("Guard", root, typeof(Rigidbody), typeof(CapsuleCollider), typeof(NavMeshAgent), typeof(CustomPath), typeof(Family));
        guard.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        Family family = guard.GetComponent<Family>();
        // The guard's view cone is 60 and reach is 4, with a move speed of 1 and a turn speed of
        // 5.
        family.checkAngle = 60;
        family.checkRadius = 4;
        family.moveSpeed = 1;
        family.angleSpeed = 5;
        Go("spotLight", guard.transform, typeof(Light));
        Hidden(Go("warning", guard.transform, typeof(Warning)));
        Go("model", guard.transform, typeof(Animator));
        CustomPath path = guard.GetComponent<CustomPath>();
        path.pathType = pathType;
        // A ping path has two points, (8,0,0) with delay 2 and (8,0,8) with delay 1; a circle path
        // adds (11,0,4) as a third.
        path.points.Add(new PathPoint { pos = new Vector3(8, 0, 0), delay = 2 });
        path.points.Add(new PathPoint { pos = new Vector3(8, 0, 8), delay = 1 });
        if (pathType == PathType.circle)
        {
            path.points.Add(new PathPoint { pos = new Vector3(11, 0, 4), delay = 1 });
        }
        return level;
    }

    private static void Wall(string name, Transform root, Vector3 position, Vector3 size)
    {
        GameObject wall = Go(name, root, position, typeof(BoxCollider), typeof(MeshRenderer));
        wall.layer = LayerMask.NameToLayer("Wall");
        wall.GetComponent<BoxCollider>().size = size;
    }
}
