/*
 * Builds menu scenes in code and clicks or key-presses through them. It checks which scene loads,
 * which URL opens, what PlayerPrefs hold and which buttons show. Button makes a named box with a
 * SpriteRenderer, so both its collider and its sprite can be checked. The Build methods are handed
 * to Host.Scenes under scene names, and the tests treat a scene's position in that list as the
 * index used by Host.Load and Application.loadedLevel.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static GameObject Button(string name, float x, float y = 0)
    {
        GameObject b = Box(name, new Vector3(x, y, 0));
        b.AddComponent<SpriteRenderer>();
        return b;
    }

    static void BuildMainMenu()
    {
        var menu = MainCamera().AddComponent<mainmenu>();
        (menu.play, menu.moreapps, menu.fb, menu.exit) = (Button("play", -3), Button("moreapps", -1.5f), Button("feedback", 0), Button("exit", 1.5f));
        menu.dialogexit = new GameObject("dialogexit");
        (menu.yes, menu.no) = (Button("yes", -1, -3), Button("no", 1, -3));
        // yes and no are children of dialogexit, which starts inactive, so GameObject.Find reaches
        // them only as dialogexit/yes and dialogexit/no while the dialog is open.
        menu.yes.transform.SetParent(menu.dialogexit.transform);
        menu.no.transform.SetParent(menu.dialogexit.transform);
        menu.dialogexit.SetActive(false);
    }

    [Fact]
    public void MainMenuButtonsExitDialogAndPlay()
    {
        Host.Scenes(("Main", BuildMainMenu));
        Host.Load(0);
        Host.Frame();
        // Loading the menu logs a banner request.
        Assert.Contains("MoPub showBanner", Host.Logs);
        Host.Click(GameObject.Find("moreapps"));
        Assert.StartsWith("https://play.google.com/store/apps/developer", Host.OpenedUrl);
        Host.Click(GameObject.Find("feedback"));
        Assert.StartsWith("mailto:", Host.OpenedUrl);
        GameObject exit = GameObject.Find("exit");
        // Exit hides itself and play, shows the dialog and tints exit gray; the tint must be white
        // again within 0.2 seconds.
        Host.Click(exit);
        Assert.True(GameObject.Find("dialogexit") && !exit.activeSelf && !GameObject.Find("play"));
        Assert.Equal(Color.gray, exit.GetComponent<SpriteRenderer>().color);
        Host.Run(0.2f);
        Assert.Equal(Color.white, exit.GetComponent<SpriteRenderer>().color);
        Host.Click(GameObject.Find("dialogexit/yes"));
        Assert.True(Host.QuitCalled);
        // After yes has called quit, no closes the dialog and brings both buttons back.
        Host.Click(GameObject.Find("dialogexit/no"));
        Assert.True(!GameObject.Find("dialogexit") && exit.activeSelf && GameObject.Find("play"));
        Host.Click(GameObject.Find("play"));
        Assert.Equal(1, Application.loadedLevel);
        Host.Load(0);
        // On Android, Escape in the menu opens the same exit dialog and logs an interstitial
        // request with the game-end id.
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Press(KeyCode.Escape);
        Assert.True(GameObject.Find("dialogexit") && !GameObject.Find("play"));
        Assert.Contains("MoPub showAd " + MoPubAds._interstitialOnGpEndId, Host.Logs);
    }

    [Fact]
    public void TruckSelectionWrapsSavesTruckNoAndMovesOn()
    {
        // No builders are registered, so ButtonNext and ButtonBack are checked only by the name of
        // the scene they load.
        Host.Scenes(("Main", null), ("TruckSelection", null), ("LevelSelection", null));
        var selection = Host.Wire(new GameObject("Selection").AddComponent<VehicleSelection>());
        GameObject[] trucks = selection.GOList;
        // truckNo starts unset, so the presses walk 0→1→2, wrap 2→0 on the third right press and
        // wrap 0→2 on the left press. After each press only the matching entry of GOList is
        // active.
        int[] expected = { 1, 2, 0, 2 };
        KeyCode[] keys = { KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.LeftArrow };
        for (int i = 0; i < keys.Length; i++)
        {
            Host.Press(keys[i]);
            Assert.Equal(expected[i], PlayerPrefs.GetInt("truckNo"));
            Assert.Equal(new[] { expected[i] == 0, expected[i] == 1, expected[i] == 2 }, System.Array.ConvertAll(trucks, t => t.activeSelf));
        }
        selection.ButtonNext();
        Host.Frame();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        selection.ButtonBack();
        Host.Frame();
        Assert.Equal("Main", Application.loadedLevelName);
    }

    static void BuildExcavatorSelection()
    {
        var s = MainCamera().AddComponent<excavatorselectionscript>();
        (s.buy, s.Okbutton) = (Button("buy", 0), Button("okbutton", 0, -3));
        // left, right and select exist only to be found and clicked by name, while buy and
        // Okbutton are also assigned to the script.
        Button("left", -3); Button("right", 3); Button("select", 0, 3);
        Host.Wire(s);
    }

    [Fact]
    public void ExcavatorSelectionBuysWithCashOnlyAndSelectsUnlocked()
    {
        Host.Scenes(("Main", null), ("TruckSelection", null), ("ExcavatorSelection", BuildExcavatorSelection));
        PlayerPrefs.SetInt("Cash", 3000);
        Host.Load(2);
        var s = GameObject.FindWithTag("MainCamera").GetComponent<excavatorselectionscript>();
        Host.Frame();
        // With 3000 cash the first choice costs 0$ and its buy button is hidden; left moves to
        // choice 1, priced 5000$.
        Assert.Equal(("0$", false, 0), (s.price.text, s.buy.activeSelf, PlayerPrefs.GetInt("choice")));
        Host.Click(GameObject.Find("left"));
        Host.Frame();
        Assert.Equal(("5000$", true, 1), (s.price.text, s.buy.activeSelf, PlayerPrefs.GetInt("choice")));
        // Selecting the still locked choice 1 keeps scene 2 loaded, and buying it without enough
        // cash opens the cash dialog, which okbutton closes.
        Host.Click(GameObject.Find("select"));
        Host.Click(s.buy);
        Assert.Equal((2, true), (Application.loadedLevel, s.cashdialog.activeSelf));
        Host.Click(GameObject.Find("okbutton"));
        Assert.False(s.cashdialog.activeSelf);
        // With 6000 cash the purchase goes through: redtruckstatus becomes 1 and 6000 − 5000
        // leaves 1000, shown as 1000$. Select then loads scene 3.
        PlayerPrefs.SetInt("Cash", 6000);
        Host.Click(s.buy);
        Assert.Equal((1, 1000, "1000$"), (PlayerPrefs.GetInt("redtruckstatus"), PlayerPrefs.GetInt("Cash"), s.cash.text));
        Host.Click(GameObject.Find("select"));
        Assert.Equal(3, Application.loadedLevel);
        Host.Load(2);
        // Escape on this screen goes back to scene 1.
        Host.Press(KeyCode.Escape);
        Assert.Equal(1, Application.loadedLevel);
    }

    static void BuildLevelSelection()
    {
        var s = MainCamera().AddComponent<LevelSelection>();
        s.levels = new GameObject[5];
        // All five level buttons start with their colliders off, so the test can tell which ones
        // the script turns back on.
        for (int i = 0; i < 5; i++)
        {
            s.levels[i] = Button("Level" + (i + 1), -3 + i * 1.5f);
            s.levels[i].GetComponent<BoxCollider>().enabled = false;
        }
        s.backBtn = Button("back", 0, -3);
        Host.Wire(s, false);
    }

    [Fact]
    public void LevelSelectionOpensSavedLevelsAndLoadsByName()
    {
        Host.Scenes(("Main", null), ("TruckSelection", null), ("LevelSelection", BuildLevelSelection), ("Level1", null), ("Level2", null));
        Host.Load(2);
        Host.Frame();
        // An unset LevelOpen reads back as 1. Level2 lies past that, so clicking it leaves scene 2
        // loaded, while Level1 loads by its name.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        Assert.False(GameObject.Find("Level1").GetComponent<SpriteRenderer>().enabled);
        Host.Click(GameObject.Find("Level2"));
        Assert.Equal(2, Application.loadedLevel);
        Host.Click(GameObject.Find("Level1"));
        Assert.Equal("Level1", Application.loadedLevelName);
        // A saved LevelOpen of 7 is cut to the five buttons that exist, and Level5's collider is
        // turned on. back loads scene 1.
        PlayerPrefs.SetInt("LevelOpen", 7);
        Host.Load(2);
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(GameObject.Find("Level5").GetComponent<BoxCollider>().enabled);
        Host.Click(GameObject.Find("back"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelBannerShowsSceneSpriteAndDellRemovesIt()
    {
        Host.Load(4);
        var banner = new GameObject("Banner");
        banner.AddComponent<SpriteRenderer>();
        // Dell is called before any frame runs. The sprite is set on the first frame, and the
        // object must last until 0.9 seconds and be gone by 1.0.
        banner.AddComponent<LevelDisplay>().Dell();
        Host.Frame();
        Assert.Equal("2", banner.GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(0.9f);
        Assert.True(banner);
        Host.Run(0.1f);
        Assert.False(banner);
    }

    [Fact]
    public void MainButtonsPlayLoadsSceneOne()
    {
        // Btn_Play loads scene 1.
        new GameObject("Buttons").AddComponent<MainButtons>().Btn_Play();
        Host.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }
}
