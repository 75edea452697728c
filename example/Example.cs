// The host's part of the game, as the Unity engine and a scene of this game would do it: builds
// the scene in code, with blank placeholder art, sounds and animations that carry names only,
// then plays it from the commands typed on standard input (see Host.Run).
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Wires the game's behaviours to named placeholder objects and assets by hand, as a saved scene
/// would, so Host can run them; JobTests rebuilds this scene before each test.
/// </summary>
public static class Example
{
    public static void Main()
    {
        // BuildScene has to come first, because the first frame of Host.Run calls Start on every
        // behaviour made here.
        BuildScene();
        Host.Run(Console.In);
    }

    /// <summary>
    /// Makes count assets of type T whose only content is a name, with the index filled into
    /// format; for example Named&lt;Sprite&gt;("piece_{0}", 4) gives piece_0 to piece_3.
    /// </summary>
    private static T[] Named<T>(string format, int count = 1) where T : UnityEngine.Object, new() =>
        Enumerable.Range(0, count).Select(i => new T { name = string.Format(format, i) }).ToArray();

    /// <summary>
    /// Placed before it is parented, and since setting a parent keeps the world position, x and y
    /// are world coordinates even for children.
    /// </summary>
    private static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y);
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// A renderer with no sprite yet and a box collider, whose default size is one unit square, so
    /// a mouse press can land on the object.
    /// </summary>
    private static GameObject Drawn(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var made = Make(name, x, y, parent, tag);
        made.AddComponent<SpriteRenderer>();
        made.AddComponent<BoxCollider2D>();
        return made;
    }

    /// <summary>
    /// Starts from an empty scene and makes its objects in the order of the scene's script
    /// execution: BoxController.Start needs the background's renderer and the pieces' start
    /// positions.
    /// </summary>
    public static void BuildScene()
    {
        // Every GameObject constructor adds itself to Host's list, so the earlier scene has to be
        // cleared first or its objects would still take frames and clicks.
        Host.Reset();
        var camera = Make("Main Camera", 0, 0, tag: "MainCamera");
        // Moved back to z -10 after Make; x and y stay 0, so world (0, 0) is the screen centre,
        // and world (4, -4) maps to screen (600, 100).
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var scroll = camera.AddComponent<CameraController>();
        // The two tiles start 20 units apart and share one sprite; the tests expect them to stay
        // 20 apart while they scroll.
        scroll.bcg1 = Make("Tile1", 0, 0);
        scroll.bcg2 = Make("Tile2", 20, 0);
        scroll.bcg1.AddComponent<SpriteRenderer>().sprite = scroll.bcg2.AddComponent<SpriteRenderer>().sprite = Named<Sprite>("tile")[0];
        scroll.speed = 250;

        var background = Make("Background", 0, 0);
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<BackgroundController>().sprites = Named<Sprite>("background_{0}", 3);

        const int kinds = 4;
        var objects = Make("Objects", 0, 0).AddComponent<ObjectsController>();
        objects.miss_click = Named<AudioClip>("miss");
        objects.sprites1 = Named<Sprite>("piece_{0}", kinds);
        objects.sprites2 = Named<Sprite>("piece_{0}_flash", kinds);
        // Indexed in the same order as the piece names below, whose x is read from here, so
        // LeftPiece starts at (-4, -4).
        objects.positions = new[] { new Vector3(0, -4), new Vector3(-4, -4), new Vector3(4, -4) };
        var pieces = new[] { "TopPiece", "LeftPiece", "RightPiece" }.Select((name, i) => Drawn(name, objects.positions[i].x, -4, objects.gameObject)).ToArray();
        (objects.top, objects.left, objects.right) = (pieces[0], pieces[1], pieces[2]);
        // Zip pairs the pieces with 2, 0, 1 in order, so TopPiece gets num_dragable 2, LeftPiece 0
        // and RightPiece 1.
        foreach (var (piece, number) in pieces.Zip(new[] { 2, 0, 1 }))
            piece.AddComponent<DragableController>().num_dragable = number;

        var buttons = Make("Buttons", 0, 0);
        var peppa = Make("Peppa", 5, -1);
        peppa.AddComponent<Animation>().clip = Named<AnimationClip>("peppa_dance")[0];

        var game = Make("Game", 0, 0);
        // Box is a child of Game at world (0, 1); its three faces below are children of Box and
        // carry the boxObjects tag.
        var box = Make("Box", 0, 1, game);
        box.AddComponent<Animation>();
        var boxController = box.AddComponent<BoxController>();
        boxController.normal_coin = Named<AudioClip>("coin");
        boxController.final_coin = Named<AudioClip>("final_coin");
        // Each side gets kinds unsolved and kinds solved sprites, for example top_0 to top_3 and
        // top_0_solved to top_3_solved.
        boxController.sprite_false_top = Named<Sprite>("top_{0}", kinds);
        boxController.sprite_true_top = Named<Sprite>("top_{0}_solved", kinds);
        boxController.sprite_false_left = Named<Sprite>("left_{0}", kinds);
        boxController.sprite_true_left = Named<Sprite>("left_{0}_solved", kinds);
        boxController.sprite_false_right = Named<Sprite>("right_{0}", kinds);
        boxController.sprite_true_right = Named<Sprite>("right_{0}_solved", kinds);
        boxController.objectsController = objects;
        boxController.top = Drawn("Top", 0, 3, box, "boxObjects");
        boxController.left = Drawn("Left", -2, 0.5f, box, "boxObjects");
        boxController.right = Drawn("Right", 2, 0.5f, box, "boxObjects");
        foreach (var face in new[] { boxController.top, boxController.left, boxController.right })
            face.AddComponent<GranAccept>();
        // The order matters: the tests see box_celebrate after a third solve and box_new_round
        // when the next round starts.
        boxController.Animations = new[] { Named<AnimationClip>("box_celebrate")[0], Named<AnimationClip>("box_new_round")[0] };
        boxController.BackgroundController = background.GetComponent<BackgroundController>();
        boxController.Buttons = buttons;
        // StartPeppa plays the Animation clip set above, so Peppa shows peppa_dance once it is
        // called.
        boxController.Peppa = peppa.AddComponent<PeppeControllerScript>();

        Make("Butterflies", 0, 0, tag: "babochkiContainer");
        var generator = Make("ButterflyGenerator", -9, -3).AddComponent<BabochkiGenerator>();
        (generator.time, generator.y_distance, generator.end_x) = (3, 6, 9);
        (generator.min_speed, generator.max_speed) = (2, 4);
        generator.smecheniya = new[] { new Vector3(0, 0.5f) };
        (generator.smechenie_min, generator.smechenie_max) = (20, 40);

        var menu = Make("Menu", 0, 0).AddComponent<MenuController>();
        menu.backImg = Make("MenuBackdrop", 0, 0);
        Make("BackImage", 0, 0).AddComponent<BackImage>().Menu = menu.gameObject;

        // Prefabs is inactive, so its children take no part in frames, raycasts or tag lookups.
        // Copies made by Instantiate have no parent and run as soon as their own active flag is
        // on.
        var prefabs = Make("Prefabs", 0, 0);
        prefabs.SetActive(false);
        var butterfly = Make("Butterfly", 0, 0, prefabs);
        // Instantiate copies this flag, so each butterfly copy starts inactive until it is
        // switched on. The stars keep their own flag on, so their copies are active at once.
        butterfly.SetActive(false);
        var frames = Named<Sprite>("butterfly_{0}", 2);
        butterfly.AddComponent<SpriteRenderer>().sprite = frames[0];
        var flight = butterfly.AddComponent<Babochkacontroller>();
        flight.sprites = frames;
        flight.changeSpeed = 0.2f;
        generator.prefabs = new[] { butterfly };
        boxController.star_left_prefab = new[] { Star("StarLeft", -6, 3, prefabs) };
        boxController.star_right_prefab = new[] { Star("StarRight", 6, 3, prefabs) };
        boxController.star_top_prefab = new[] { Star("StarTop", 0, 5, prefabs) };
    }

    /// <summary>
    /// A star prefab under Prefabs whose sprite is named after it in lower case, for example
    /// StarLeft gets starleft.
    /// </summary>
    private static GameObject Star(string name, float x, float y, GameObject prefabs)
    {
        var star = Drawn(name, x, y, prefabs);
        star.GetComponent<SpriteRenderer>().sprite = Named<Sprite>(name.ToLowerInvariant())[0];
        star.AddComponent<StarsController>();
        return star;
    }
}
