/*
 * Plays the game's behaviours on the scene that Example builds, driving Host with presses, drags
 * and waits as a player would, and calling scene-facing methods directly where a button or an
 * animation would. The constructor rebuilds the scene and captures console output before each
 * test, so the sounds played can be read back from the audio lines. Positions are turned into
 * screen points through the main camera before each press. Host.Wait rounds every wait to whole
 * frames of 1/60 s, so timings are checked against frame counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

// The tests share the stand-in's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md, on the scene that the example builds, driven as the player and
/// the scene drive them.
/// </summary>
public class JobTests
{
    private static readonly string[] Faces = { "Top", "Left", "Right" }, Pieces = { "TopPiece", "LeftPiece", "RightPiece" };
    private readonly StringWriter output = new StringWriter();

    /// <summary>
    /// BuildScene resets Host's time, objects and coroutines. Console.SetOut comes after it, so
    /// each test's output starts empty.
    /// </summary>
    public JobTests()
    {
        Example.BuildScene();
        Console.SetOut(output);
    }

    private static GameObject Find(string name) => Host.Find(name);
    private static T Get<T>(string name) => Find(name).GetComponent<T>();
    /// <summary>
    /// A world point seen through the main camera, for example the Top face at world (0, 3) appears
    /// at screen (400, 450).
    /// </summary>
    private static Vector3 Screen(string name) => Camera.main.WorldToScreenPoint(Find(name).transform.position);
    private static BoxController Box => Get<BoxController>("Box");

    /// <summary>
    /// Null when the renderer is disabled, which the tests read as a hidden piece or face.
    /// </summary>
    private static string Shown(string name)
    {
        var renderer = Get<SpriteRenderer>(name);
        return renderer.enabled ? renderer.sprite.name : null;
    }

    /// <summary>
    /// The face whose GranAccept sprite number equals the piece's number; First throws if no face
    /// matches.
    /// </summary>
    private static string FaceFor(string piece) => Faces.First(face => Get<GranAccept>(face).sprite.num == Get<DragableController>(piece).num);

    /// <summary>
    /// Three frames: the press lands on the piece at its own screen point, then the move jumps
    /// straight to the target, with no frames in between, then the release.
    /// </summary>
    private static void Drag(string piece, Vector3 to)
    {
        var from = Screen(piece);
        Host.Down(from.x, from.y);
        Host.Move(to.x, to.y);
        Host.Up();
    }

    /// <summary>
    /// The played clip names in order, taken from the audio lines that AudioSource.PlayClipAtPoint
    /// writes to the captured output.
    /// </summary>
    private string[] Sounds() => output.ToString().Split('\n').Where(l => l.StartsWith("audio: ")).Select(l => l.Substring(7).Trim()).ToArray();

    [Fact]
    public void RoundSetUpDealsThreeDifferentFacesAndTheirPieces()
    {
        // Six frames, so every Start and the round set-up have run before anything is read.
        Host.Wait(0.1);
        var numbers = Faces.Select(face => (int)Get<GranAccept>(face).sprite.num).ToArray();
        Assert.Equal("background_1", Shown("Background"));
        Assert.Equal(3, numbers.Distinct().Count());
        // Each face shows its own number, for example top_2 on Top when its number is 2.
        Assert.Equal(Faces.Zip(numbers, (face, n) => $"{face.ToLower()}_{n}"), Faces.Select(Shown));
        // The pieces show the three face numbers in ascending order, with TopPiece holding the
        // smallest.
        Assert.Equal(numbers.OrderBy(n => n).Select(n => $"piece_{n}"), Pieces.Select(Shown));
        Assert.Equal(3, Box.stars_count);

        // One face is solved first, so the checks below show that startNewGame clears the solved
        // sprite and turns that face's collider and the piece back on.
        var solved = FaceFor("TopPiece");
        Drag("TopPiece", Screen(solved));
        Box.startNewGame();
        Host.Wait(0.1);
        Assert.Equal("background_2", Shown("Background"));
        Assert.All(Faces, face => Assert.DoesNotContain("solved", Shown(face)));
        Assert.True(Get<BoxCollider2D>(solved).enabled);
        Assert.NotNull(Shown("TopPiece"));
        Assert.Equal(3, Box.stars_count);
        // After a new round each piece's collider is 0.5 wide, not the 1 that BoxCollider2D starts
        // with.
        Assert.All(Pieces, piece => Assert.Equal(0.5f, Get<BoxCollider2D>(piece).size.x));
    }

    [Fact]
    public void BackgroundWrapsAfterItsLastSprite()
    {
        Host.Wait(0.1);
        // The first round's set-up already moved to background_1, so two new games go to
        // background_2 and then wrap to background_0.
        Box.startNewGame();
        Box.startNewGame();
        Assert.Equal("background_0", Shown("Background"));
    }

    [Fact]
    public void DropOnTheMatchingFaceSolvesIt()
    {
        Host.Wait(0.1);
        var face = FaceFor("LeftPiece");
        Drag("LeftPiece", Screen(face));
        Assert.Equal($"{face.ToLower()}_{Get<GranAccept>(face).sprite.num}_solved", Shown(face));
        Assert.Null(Shown("LeftPiece"));
        // A right drop plays coin and leaves two stars to go.
        Assert.Equal(new[] { "coin" }, Sounds());
        Assert.Equal(2, Box.stars_count);

        // Dropping another piece on the face that is already solved counts as a miss.
        Drag("RightPiece", Screen(face));
        Assert.Equal(new[] { "coin", "miss" }, Sounds());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WrongDropSendsThePieceBack(bool onAnotherFace)
    {
        Host.Wait(0.1);
        var start = Find("TopPiece").transform.position;
        // The second case drops on screen (100, 500), which is world (-6, 4), where no active
        // collider lies.
        Drag("TopPiece", onAnotherFace ? Screen(Faces.First(face => face != FaceFor("TopPiece"))) : new Vector3(100, 500));
        Assert.Equal(start, Find("TopPiece").transform.position);
        Assert.NotNull(Shown("TopPiece"));
        Assert.Equal(new[] { "miss" }, Sounds());
        Assert.All(Faces, face => Assert.DoesNotContain("solved", Shown(face)));
        Assert.Equal(3, Box.stars_count);
    }

    [Fact]
    public void ThirdSolvePlaysTheFinalCoinThenCelebratesAndStartsANewRound()
    {
        Host.Wait(0.1);
        // The pieces are solved in the order TopPiece, LeftPiece, RightPiece, and only the third
        // solve plays final_coin.
        foreach (var piece in Pieces)
            Drag(piece, Screen(FaceFor(piece)));
        Assert.Equal(new[] { "coin", "coin", "final_coin" }, Sounds());
        Assert.False(Find("Buttons").active);
        Assert.Equal("box_celebrate", Get<Animation>("Box").playing.name);
        Assert.Null(Get<Animation>("Peppa").playing);

        // Peppa's dance has to start within 1.25 s of the third solve. Buttons come back and the
        // new round starts only between 6.95 s and 7.05 s after it.
        Host.Wait(1.25);
        Assert.Equal("peppa_dance", Get<Animation>("Peppa").playing.name);
        Host.Wait(5.7);
        Assert.False(Find("Buttons").active);
        Host.Wait(0.1);
        Assert.True(Find("Buttons").active);
        Assert.Equal("box_new_round", Get<Animation>("Box").playing.name);
        Assert.Equal("background_2", Shown("Background"));
        Assert.All(Faces, face => Assert.True(Get<BoxCollider2D>(face).enabled));
        Assert.Equal(3, Box.stars_count);
    }

    [Theory]
    [InlineData(0, "StarLeft")]
    [InlineData(1, "StarRight")]
    [InlineData(2, "StarTop")]
    [InlineData(7, "StarLeft")]
    public void SetStarMakesAStarThatCountsLikeASolveWhenClicked(int number, string prefab)
    {
        Host.Wait(0.1);
        // The 7 case checks that a number above 2 still gives StarLeft.
        Box.setStar(number);
        var star = Find(prefab + "(Clone)");
        // The copy is placed under Game, which is active, rather than under the inactive Prefabs,
        // so it can be clicked.
        Assert.Same(Find("Game").transform, star.transform.parent);
        Assert.Same(Find("Box"), star.GetComponent<StarsController>().parentController);

        var at = Screen(star.name);
        // StarsController.OnMouseDown calls StarClick and destroys the star at the end of that
        // frame, so one press counts once and the star is gone from the scene.
        Host.Down(at.x, at.y);
        Host.Up();
        Assert.Equal(2, Box.stars_count);
        Assert.Null(Find(star.name));
    }

    [Fact]
    public void PiecesFlashEveryFiveSecondsAndAgainWhenTheSceneAsks()
    {
        // The flash starts about five seconds in and is over by seven. startObjectAnimate then
        // starts the count again, so there is no flash 4.5 s after it and a flash by 5.2 s.
        Host.Wait(5.2);
        Assert.All(Pieces, piece => Assert.EndsWith("_flash", Shown(piece)));
        Host.Wait(1.8);
        Assert.All(Pieces, piece => Assert.DoesNotContain("_flash", Shown(piece)));

        Box.startObjectAnimate();
        Host.Wait(4.5);
        Assert.All(Pieces, piece => Assert.DoesNotContain("_flash", Shown(piece)));
        Host.Wait(0.7);
        Assert.All(Pieces, piece => Assert.EndsWith("_flash", Shown(piece)));
    }

    [Fact]
    public void SetFalseAndTheColliderSwitchesGateThePiecesDrags()
    {
        Host.Wait(0.1);
        var piece = Get<DragableController>("TopPiece");
        // With the collider off, a drag to empty screen plays nothing; with it on, the same drag
        // is a miss; after setFalse the piece is hidden and drags add no sound.
        piece.setColliderOff();
        Drag("TopPiece", new Vector3(100, 500));
        Assert.Empty(Sounds());

        piece.setColliderOn();
        Drag("TopPiece", new Vector3(100, 500));
        Assert.Equal(new[] { "miss" }, Sounds());

        piece.setFalse();
        Assert.Null(Shown("TopPiece"));
        Drag("TopPiece", new Vector3(100, 500));
        Assert.Equal(new[] { "miss" }, Sounds());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BackgroundTilesSlideTogetherAndWrapAtTheEnd(bool right)
    {
        // Tile1 must move about 5 units in the first second, right or left as right says. After
        // six seconds both tiles must lie within about -20 to 20 and still be 20 apart.
        Get<CameraController>("Main Camera").right = right;
        Host.Wait(1);
        Assert.Equal(right ? 5 : -5, Find("Tile1").transform.position.x, 0.2);

        Host.Wait(5);
        var xs = new[] { Find("Tile1").transform.position.x, Find("Tile2").transform.position.x };
        Assert.All(xs, x => Assert.InRange(x, -19.7f, 20.5f));
        Assert.Equal(20, Math.Abs(xs[0] - xs[1]), 0.3);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ButterfliesFlyUnderTheirContainerUntilPastEndX(bool flyingRight)
    {
        var generator = Get<BabochkiGenerator>("ButterflyGenerator");
        if (!flyingRight)
            (generator.transform.position, generator.end_x, generator.min_speed, generator.max_speed) = (new Vector3(9, -3), -9, -4, -2);
        // The generator's time is 3, and a butterfly copy is expected by 3.1 s.
        Host.Wait(3.1);
        var butterfly = Find("Butterfly(Clone)");
        var flight = butterfly.GetComponent<Babochkacontroller>();
        Assert.True(butterfly.active);
        Assert.Same(Find("Butterflies").transform, butterfly.transform.parent);
        Assert.InRange(butterfly.transform.position.y, -3.2f, 3.2f);
        Assert.InRange(flight.speed, generator.min_speed, generator.max_speed);

        var frames = new HashSet<string>();
        var heights = new List<float>();
        // Samples every 0.1 s for at most 15 s, until the copy is destroyed at the end of a frame.
        while (!butterfly.destroyed && heights.Count < 150)
        {
            frames.Add(butterfly.GetComponent<SpriteRenderer>().sprite?.name);
            heights.Add(butterfly.transform.position.y);
            Host.Wait(0.1);
        }
        Assert.True(butterfly.destroyed);
        Assert.True(flyingRight ? butterfly.transform.position.x >= 9 : butterfly.transform.position.x <= -9);
        Assert.Subset(frames, new HashSet<string> { "butterfly_0", "butterfly_1" });
        // The signs of successive height changes; both signs have to appear, so the flight goes
        // both up and down.
        var steps = heights.Zip(heights.Skip(1), (a, b) => Math.Sign(b - a)).ToList();
        Assert.Contains(1, steps);
        Assert.Contains(-1, steps);
        Assert.Contains(Host.objects, o => o.name == butterfly.name);
    }

    [Fact]
    public void MenuAndBackImageTakeTurns()
    {
        Host.Wait(0.1);
        // After the first frames Menu and MenuBackdrop are on and BackImage is off; setOn and
        // setOff swap them.
        Assert.Equal(new[] { true, true, false }, new[] { "Menu", "MenuBackdrop", "BackImage" }.Select(name => Find(name).active));
        Get<BackImage>("BackImage").setOn();
        Assert.Equal(new[] { false, false, true }, new[] { "Menu", "MenuBackdrop", "BackImage" }.Select(name => Find(name).active));
        Get<BackImage>("BackImage").setOff();
        Assert.Equal(new[] { true, true, false }, new[] { "Menu", "MenuBackdrop", "BackImage" }.Select(name => Find(name).active));
    }

    /// <summary>
    /// Records each failure message and throws if an ad is ever reported loaded.
    /// </summary>
    private class Listener : IAdListener
    {
        public readonly List<string> failures = new List<string>();
        public void FireAdLoaded() => throw new InvalidOperationException("no ad is served");
        public void FireAdFailedToLoad(string message) => failures.Add(message);
        public void FireAdOpened() { }
        public void FireAdClosing() { }
        public void FireAdClosed() { }
        public void FireAdLeftApplication() { }
    }

    [Fact]
    public void AdClientsReportThroughTheListenerThatNoAdWasServed()
    {
        var listener = new Listener();
        var banner = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(listener);
        var interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(listener);
        banner.CreateBannerView("banner", new AdSize(), AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
        interstitial.CreateInterstitialAd("interstitial");
        interstitial.LoadAd(new AdRequest());
        // Each of the two loads has to report one failure through the listener, and the
        // interstitial must stay unloaded.
        Assert.Equal(2, listener.failures.Count);
        Assert.All(listener.failures, message => Assert.Contains("No ad was served", message));
        Assert.False(interstitial.IsLoaded());
    }
}
