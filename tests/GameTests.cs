/*
 * These tests drive the game only through Player.Run text commands such as "press btnPlay", "tap 0
 * 1" and "wait 1.1", then check scene names, found objects, saved ObscuredPrefs and lines logged
 * to the console. Each test gets a fresh instance, whose constructor wipes the prefs, captures
 * Console output and starts the player. Console.Out, ObscuredPrefs and the static Engine lists are
 * shared by every test, which is why the assembly turns off parallel runs. PlayLevel writes a
 * saved pack 1 straight into prefs and opens a level, so a test can skip the menus and the
 * tutorial.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the player's commands, one fresh start a test.</summary>
public class GameTests
{
    /// <summary>
    /// Collects all console text from the current test; asserts search it for ad, billing, sound
    /// and rate lines, and the mute test clears it to look only at later output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Prefs are wiped before the player starts, so unlocked packs, saved level lists and the
        // tutorial flag of an earlier test cannot leak in.
        ObscuredPrefs.DeleteAll();
        Console.SetOut(output);
        Player.Start();
    }

    static void Run(params string[] commands) { foreach (string command in commands) Player.Run(command); }
    static string Scene { get { return Application.loadedLevelName; } }
    static GameObject Find(string name) { return GameObject.Find(name); }
    static GameManager Game { get { return UnityEngine.Object.FindObjectOfType<GameManager>(); } }
    /// <summary>
    /// Returns the LevelComplete array of the saved pack, for example Pack(1)[0]["LevelType"] for
    /// level 1 of pack 1.
    /// </summary>
    static JSONNode Pack(int pack) { return JSON.Parse(ObscuredPrefs.GetString("levelPack" + pack))["LevelComplete"]; }
    /// <summary>
    /// Cast walks the 2-D array in row-major order, so on a 2 x 2 board the order is [0,0], [0,1],
    /// [1,0], [1,1]; the power test's expected tags follow this order.
    /// </summary>
    static GameObject[] Tiles { get { return Game.lstGameObject.Cast<GameObject>().ToArray(); } }

    /// <summary>A saved pack 1, tutorial done: every level is line 4 (a 2 x 2 board), levels before `open` done.</summary>
    static void PlayLevel(int number, int open)
    {
        // This is the flag that btnSkip sets in the tutorial test, so the level opens without the
        // hand.
        ObscuredPrefs.SetBool("LoadTutorial", true);
        // LevelType is 2 for levels before open, 1 for open and 0 after it; PlayLevel(3, 2) saves
        // levels 1, 2 and 3 as 2, 1 and 0.
        ObscuredPrefs.SetString("levelPack1", "{ \"LevelComplete\" : [" + string.Concat(Enumerable.Range(1, 200).Select(n =>
            "{Number:" + n + ",Level:4,LevelType:" + (n < open ? 2 : n == open ? 1 : 0) + "}\n")) + "]}");
        // Each "wait 1.1" covers the loading popup, which the pack test shows switches scenes
        // after between 0.9 and 1.1 seconds.
        Run("press btnPlay", "press btnPack1", "wait 1.1", "level " + number, "wait 1.1");
    }

    /// <summary>Line 4 is solved by turning tile (0, 1) twice and tile (1, 0) once.</summary>
    static void Solve() { Run("tap 0 1", "tap 0 1", "tap 1 0", "wait 0.6"); }

    [Fact]
    public void StartKeepsSoundAndAdsAndSetsUpBilling()
    {
        // The clones are looked up after btnPlay has loaded the pack chooser, so this checks that
        // they outlive the scene change.
        Run("wait 0.1", "press btnPlay");
        Assert.NotNull(Find("BackGround Sound(Clone)"));
        Assert.NotNull(Find("ControllerAds(Clone)"));
        Assert.Contains("ad: banner YOUR_BANNER_AD_UNIT_ID loaded", output.ToString());
        Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded", output.ToString());
        Assert.Contains("Loaded products names", output.ToString());
        Assert.True(InAppManager.isInited);
    }

    [Fact]
    public void PlayOpensThePackChooser()
    {
        Run("press btnPlay");
        Assert.Equal("GameChoosePack", Scene);
    }

    [Fact]
    public void OpeningAPackMakesItsListOnceAndOpensTheGrid()
    {
        Run("press btnPlay", "press btnPack2");
        // Index 0 is the button's own Image, because the search starts at the object itself; index
        // 1 is its first child Image.
        Assert.False(Find("btnPack2").GetComponentsInChildren<Image>()[1].enabled);
        Assert.NotNull(Find("PopupLoading(Clone)"));
        Run("wait 0.9");
        Assert.Equal("GameChoosePack", Scene);
        Run("wait 0.2");
        Assert.Equal("GameChooseLevel", Scene);
        JSONNode list = Pack(2);
        Assert.Equal(200, list.Count);
        // A new list opens level 1 (type 1) and locks the last (type 0).
        Assert.Equal(new[] { 1, 0 }, new[] { list[0]["LevelType"].AsInt, list[199]["LevelType"].AsInt });
        Assert.All(Enumerable.Range(0, 200), i => Assert.InRange(list[i]["Level"].AsInt, 1, 499));
        string saved = ObscuredPrefs.GetString("levelPack2");
        // Reopening the pack leaves the saved string unchanged, so the list is built only the
        // first time.
        Run("press btnBack", "press btnPlay", "press btnPack2", "wait 1.1");
        Assert.Equal(saved, ObscuredPrefs.GetString("levelPack2"));
    }

    [Fact]
    public void LockedPackShakesAndOpensOnlyOnAPaidAnswer()
    {
        Run("wait 0.1", "press btnPlay", "press btnPack3", "wait 0.1");
        // Pressing locked pack 3 logs a failed purchase and leaves unlockPack3 at 0, so the pack
        // stays shut.
        Assert.Contains("Product Purchase Failed: 1 unpaid", output.ToString());
        Assert.Equal(0, ObscuredPrefs.GetInt("unlockPack3"));
        Run("wait 6");
        Assert.True(Find("btnPack3").GetComponentsInChildren<Image>()[1].enabled);
        Assert.NotNull(Find("btnPack3").GetComponentInChildren<Animator>().trigger);
        Assert.Equal("GameChoosePack", Scene);
        // Only after this purchase callback, with result code 0 and the level7 product, does the
        // same button open the grid and save 3 as choosePack.
        AndroidInAppPurchaseManager.ActionProductPurchased(new BillingResult(0, "paid", InAppManager.level7));
        Run("press btnPack3", "wait 1.1");
        Assert.Equal("GameChooseLevel", Scene);
        Assert.Equal(3, ObscuredPrefs.GetInt("choosePack"));
    }

    [Fact]
    public void LevelGridShowsDoneOpenAndLockedLevels()
    {
        PlayLevel(3, 2);
        Assert.Equal("GameChooseLevel", Scene);
        Button[] buttons = Find("GridLevel").GetComponentsInChildren<Button>();
        Assert.Equal(200, buttons.Length);
        // Each state reads "sprite enabled child-sprite-or-hidden label"; with PlayLevel(3, 2)
        // level 1 is done (level2, no lock icon), level 2 is open (level1, lock1) and level 3 is
        // locked (level0, disabled, lock0).
        string[] states = buttons.Take(3).Select(b => b.GetComponent<Image>().sprite.name + " " + b.enabled + " "
            + (b.GetComponentsInChildren<Image>()[1].enabled ? b.GetComponentsInChildren<Image>()[1].sprite.name : "hidden")
            + " " + b.GetComponentInChildren<Text>().text).ToArray();
        Assert.Equal(new[] { "level2 True hidden 1", "level1 True lock1 2", "level0 False lock0 3" }, states);
        Run("level 2");
        Assert.NotNull(Find("PopupLoading(Clone)"));
        Run("wait 1.1");
        Assert.Equal("GamePlay", Scene);
        Assert.Equal(2, ObscuredPrefs.GetInt("number"));
        // Two escapes lead from GamePlay back to GameHome, and back from the grid also returns
        // home rather than to the pack chooser.
        Run("key escape", "key escape");
        Assert.Equal("GameHome", Scene);
        Run("press btnPlay", "press btnPack1", "wait 1.1", "press btnBack");
        Assert.Equal("GameHome", Scene);
    }

    [Fact]
    public void TutorialGuidesTheHandTileByTileUntilSkipped()
    {
        // No PlayLevel here, so LoadTutorial is unset after the wipe, and level 1 starts the
        // tutorial with the hand, btnSkip and no btnMenu.
        Run("press btnPlay", "press btnPack1", "wait 1.1", "level 1", "wait 1.1");
        GameObject hand = Find("hand(Clone)");
        Assert.Null(Find("btnMenu"));
        Assert.NotNull(Find("btnSkip"));
        // Tapping a tile out of turn counts no move; tapping (0, 0) moves the hand on to tile (0,
        // 1).
        Run("tap 0 1");
        Assert.Equal(0, Game.countMovesRequired);
        Run("tap 0 0");
        Assert.Equal(Game.lstGameObject[0, 1].transform.position.x, hand.transform.position.x);
        for (int k = 1; k < 25; k++)
            while (Game.lstGameObject[k / 5, k % 5].GetComponent<BoxCollider2D>().enabled) Run("tap " + k / 5 + " " + k % 5);
        Run("wait 0.6");
        Assert.All(Tiles, tile => Assert.Equal("yellow", tile.tag));
        Assert.Equal(35, Game.countMovesRequired);
        // Skipping saves the tutorial as done and goes to the pack chooser, so level 1 then opens
        // with btnMenu and no hand.
        Run("press btnSkip");
        Assert.True(ObscuredPrefs.GetBool("LoadTutorial"));
        Assert.Equal("GameChoosePack", Scene);
        Run("press btnPack1", "wait 1.1", "level 1", "wait 1.1");
        Assert.Null(Find("hand(Clone)"));
        Assert.NotNull(Find("btnMenu"));
    }

    [Fact]
    public void SolvingALevelWinsAndOpensTheNext()
    {
        PlayLevel(1, 1);
        // txtMest shows the level number.
        Assert.Equal("1", Find("txtMest").GetComponent<TextMesh>().text);
        Solve();
        Assert.All(Tiles, tile => Assert.StartsWith("yellow", tile.GetComponent<SpriteRenderer>().sprite.name));
        Assert.StartsWith("homeYellow", UnityEngine.Object.FindObjectOfType<ScriptsHome>().GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Game.isWin);
        // Winning level 1 marks it done, opens level 2 and leaves level 3 locked.
        Assert.Equal(new[] { 2, 1, 0 }, new[] { Pack(1)[0]["LevelType"].AsInt, Pack(1)[1]["LevelType"].AsInt, Pack(1)[2]["LevelType"].AsInt });
        // The win popup and the interstitial come between 0 and 1 second after the winning tap.
        Assert.Null(Find("PopupWin"));
        Run("wait 1");
        Assert.NotNull(Find("PopupWin"));
        Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
        Run("key escape");
        Assert.Equal("GameChooseLevel", Scene);
    }

    [Fact]
    public void PowerStopsAtATileThatDoesNotMeetItsNeighbour()
    {
        PlayLevel(1, 1);
        // One turn of tile (1, 0) leaves only tile [0,0] yellow; the other three stay blue, so
        // there is no win.
        Run("tap 1 0", "wait 1.6");
        Assert.Equal(new[] { "yellow", "blue", "blue", "blue" }, Tiles.Select(tile => tile.tag));
        Assert.Equal("blue0", Game.lstGameObject[1, 0].GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(Game.isWin);
        Assert.Null(Find("PopupWin"));
    }

    [Fact]
    public void PowerReachesEveryTileOfABoardWiderThanItIsTall()
    {
        // The four empty entries put this board at index 4, the Level value that PlayLevel saves
        // for every level.
        Engine.assets["Data/level1"] = new TextAsset { text = "{\"Level\":[{},{},{},{},{\"movesRequired\":3,\"width\":2,"
            + "\"height\":3,\"gridData\":\"P0110-L0101-L0011-H1000-H0100-L1001\"}]}" };
        PlayLevel(1, 1);
        Run("wait 0.1");
        // The first index of lstGameObject runs over the width (2) and the second over the height
        // (3).
        Assert.Equal(new[] { 2, 3 }, new[] { Game.lstGameObject.GetLength(0), Game.lstGameObject.GetLength(1) });
        Assert.All(Tiles, tile => Assert.Equal("yellow", tile.tag));
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(4, 2)]
    [InlineData(8, 1)]
    [InlineData(12, 0)]
    public void StarsFallWithMovesBeyondTheRequiredCount(int extraMoves, int stars)
    {
        PlayLevel(1, 1);
        // Stars fall by one for every four extra moves: 0 gives 3, 4 gives 2, 8 gives 1 and 12
        // gives 0.
        for (int i = 0; i < extraMoves; i++) Run("tap 1 1");
        Solve();
        Run("wait 1");
        Assert.Equal(stars, Enumerable.Range(1, 3).Count(i => Find("star" + i).GetComponent<Image>().sprite.name == "star"));
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(200, 200)]
    public void WinningMarksOnlyTheOpenLevelDone(int number, int open)
    {
        PlayLevel(number, open);
        // With (1, 3) the next entry is level 2, already done, and must stay unchanged; with (200,
        // 200) the index lies past the last entry, and the count check shows no entry is added.
        string next = Pack(1)[number].ToString();
        Solve();
        Assert.Equal(2, Pack(1)[number - 1]["LevelType"].AsInt);
        Assert.Equal(next, Pack(1)[number].ToString());
        Assert.Equal(200, Pack(1).Count);
    }

    [Fact]
    public void InGameButtonsMoveBetweenOpenLevelsReloadMuteAndLeave()
    {
        PlayLevel(2, 2);
        // Level 3 is locked, so btnNextLevel keeps level 2; two back presses stop at level 1.
        Run("press btnNextLevel");
        Assert.Equal(2, ObscuredPrefs.GetInt("number"));
        Run("press bntBackLevel", "press bntBackLevel");
        Assert.Equal(1, ObscuredPrefs.GetInt("number"));
        Assert.Equal("1", Find("txtMest").GetComponent<TextMesh>().text);
        Run("press btnNextLevel", "tap 1 1");
        Assert.Equal(2, ObscuredPrefs.GetInt("number"));
        Assert.Contains("sound: click", output.ToString());
        // After muting, a reload logs no click and resets the move count.
        Run("press btnSound");
        Assert.Equal("soundOff", Find("btnSound").GetComponent<Image>().sprite.name);
        output.GetStringBuilder().Clear();
        Run("press btnReLoadLevel");
        Assert.Equal(0, Game.countMovesRequired);
        Assert.DoesNotContain("sound: click", output.ToString());
        Run("press btnMenu");
        Assert.Equal("GameChoosePack", Scene);
    }

    [Fact]
    public void RatePromptComesFromLevelFourUntilRated()
    {
        // Level 3 shows no rate prompt; moving to level 4 shows it, and answering "rated" saves
        // CallRate 1, so the reload brings no popup.
        PlayLevel(3, 4);
        Assert.DoesNotContain("Rate Us", output.ToString());
        Run("press btnNextLevel");
        Assert.Contains("Rate Us: ", output.ToString());
        Run("rate rated", "press btnReLoadLevel");
        Assert.Equal(1, ObscuredPrefs.GetInt("CallRate"));
        Assert.Null(UnityEngine.Object.FindObjectOfType<AndroidRateUsPopUp>());
    }

    [Fact]
    public void LogoTurnsOnATapAndEscapeQuits()
    {
        // A tap turns the logo tile to -90 degrees on z, and escape on the home scene quits.
        Run("tap logo");
        Assert.Equal(-90, Find("logoTile").transform.eulerAngles.z);
        Run("key escape");
        Assert.True(Engine.quit);
    }
}
