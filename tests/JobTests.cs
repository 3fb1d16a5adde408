/*
 * Tests drive the game's scripts through the Host harness, one scene change, handler call or run
 * of frames at a time, and then inspect the live scene objects, private fields and captured
 * console output. Each test begins with PlayerPrefs emptied and the console redirected into a
 * fresh writer. Launch stands in for a restart: it stops the player loop and puts every mutable
 * static field back to the value snapshotted when the class first loaded, while PlayerPrefs carry
 * over. Tests that launch twice or more use this to check what a save or a buy leaves for the next
 * launch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, each through the host's scenes and the player loop,
/// starting from empty PlayerPrefs.
/// </summary>
public class JobTests
{
    // The scripts' static fields as a new process has them, put back at each launch.
    static readonly (FieldInfo field, object value)[] s_FirstStatics = typeof(ALevel).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test's writer holds only that test's log
    /// lines.
    /// </summary>
    readonly StringWriter m_Output = new StringWriter();

    public JobTests()
    {
        // Clearing PlayerPrefs first gives every test the defaults that a first install has, such
        // as level 1 and zero coins.
        PlayerPrefs.DeleteAll();
        Console.SetOut(m_Output);
    }

    /// <summary>
    /// A new launch of the game: what the last one left in memory is gone, PlayerPrefs stay.
    /// </summary>
    static void Launch(params string[] commands)
    {
        // The loop is stopped before the statics are restored, and PlayerPrefs are left untouched,
        // so only what was held in memory is lost.
        PlayerLoop.Quit();
        foreach ((FieldInfo field, object value) in s_FirstStatics)
        {
            field.SetValue(null, value);
        }
        Host.Launch();
        Host.Run(commands);
    }

    static Item ItemAt(int index)
    {
        // Gives null when no item in the scene has that index, which is how the tests check that a
        // deleted item was not rebuilt.
        return Object.FindObjectsOfType<Item>().SingleOrDefault(i => i.m_Index == index);
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // The absolute differences on the three axes are summed and compared with 0.001. For
        // example, an error of 0.0004 in x and 0.0004 in y gives 0.0008, which passes.
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 0.001f, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void EnteringGamePlayLoadsTheCurrentLevel()
    {
        Launch("GamePlay");

        // With empty PlayerPrefs the current level is 1, so these are level 1's target and time
        // limit.
        Assert.Equal(650, LevelInfo.instance.m_target);
        Assert.Equal(60, GamePlay.m_TimerCoutDown);
        Item[] items = Object.FindObjectsOfType<Item>();
        // The test expects the items to be found in index order 1 to 7.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, items.Select(i => i.m_Index));
        Assert.Equal(TYPE_ITEM.TYPE_GOLD, ItemAt(1).m_ItemType);
        Assert.Equal(TYPE_ITEM.TYPE_QUESTION, ItemAt(7).m_ItemType);
        // The camera shows 100 pixels a unit around (0, 0) and stands at z -10.
        AssertNear(new Vector3(-3.68f, -1.7f, -10), ItemAt(1).transform.position);
        Assert.True(ItemAt(2).GetComponent<Mouse>().m_isRight);
        Assert.False(ItemAt(5).GetComponent<Mouse>().m_isRight);
        // The live list is private, so it is read by reflection and compared, order included, with
        // the items in the scene.
        object live = typeof(LevelInfo).GetField("m_ListIndexLive", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LevelInfo.instance);
        Assert.Equal(items, (List<Item>)live);
    }

    [Fact]
    public void IdleRopeSwingsWithItsLinesOnTheHook()
    {
        // The first frame loads the level; the ten after it swing the rope.
        Launch("GamePlay", "frames", "10");

        RopeMiner rope = RopeMiner.instance;
        // Each frame is taken as 0.02 s, so after 10 frames the expected swing is sin(0.2 × speed)
        // × angleMax, checked to within 0.01 degrees.
        Assert.Equal(Math.Sin(10 * 0.02 * rope.speed) * rope.angleMax, rope.transform.eulerAngles.z, 0.01);
        Assert.True(rope.m_Hook.position.x > 0.4f);
        // The rope's line runs from the hook (point 0) to the rope's own position (point 1). The
        // laser's line runs from its anchor to the hook.
        Assert.Equal(rope.m_Hook.position, rope.GetComponent<LineRenderer>().GetPosition(0));
        Assert.Equal(rope.transform.position, rope.GetComponent<LineRenderer>().GetPosition(1));
        Assert.Equal(rope.m_TranformLaserPos.position, rope.m_ObjectLaser.GetComponent<LineRenderer>().GetPosition(0));
        Assert.Equal(rope.m_Hook.position, rope.m_ObjectLaser.GetComponent<LineRenderer>().GetPosition(1));
    }

    [Fact]
    public void LeavingALevelInPlaySavesItAndTheNextLaunchResumesIt()
    {
        // Item 2 is marked deleted five frames into the level, before the game is sent away.
        Launch("GamePlay", "frames", "5", "AddIndexToListDeleted", "2");
        RopeMiner.instance.m_typeAction = STATE_Action.TYPE_LAUCHE;
        RopeMiner.instance.transform.eulerAngles = new Vector3(0, 0, -10);
        ItemAt(3).isMoveFollow = true;
        HookMiner.instance.m_speed = 1.5f;
        LevelInfo.instance.m_isEffectLaser = 1;
        EffectManager.instance.initTimeCountDownLaser(0.5f);
        SaveManager.m_ScoreCurrent.NUM = 77;
        Host.SendAway();

        // A rotation set as -10 degrees reads back as 350, while the saved angle keeps its sign.
        Assert.Equal(350, RopeMiner.instance.transform.localEulerAngles.z, 0.01);
        Assert.Equal(-10, PlayerPrefs.GetInt("STATE_AND_ANGLE1", 0));
        // This saved flag shows that a level was left in play, so the next GamePlay resumes it
        // instead of starting fresh.
        Assert.Equal(1, PlayerPrefs.GetInt("CURRENT_LOADING", 0));

        Launch("GamePlay");

        RopeMiner rope = RopeMiner.instance;
        // The deleted item is not rebuilt on resume, and item 3, which was following the hook, is
        // held again.
        Assert.Null(ItemAt(2));
        Assert.Same(ItemAt(3), rope.m_ItemHold);
        Assert.True(ItemAt(3).isMoveFollow);
        Assert.Equal(STATE_Action.TYPE_LAUCHE, rope.m_typeAction);
        Assert.Equal(350, rope.transform.eulerAngles.z, 0.01);
        Assert.Equal("Laught", ChacracterMiner.instance.GetComponent<Animator>().stateName);
        Assert.Equal(1.5f, HookMiner.instance.m_speed);
        Assert.Equal(77, SaveManager.m_ScoreCurrent.NUM);
        // The 0.5 s laser timer resumes with less than 0.1 s used.
        Assert.InRange(EffectManager.m_timeCountDownLaser, 0.4f, 0.49f);
        Assert.True(rope.m_ObjectLaser.activeSelf);

        // The held item keeps its place beside the hook, and the laser's time runs out.
        Vector3 offset = ItemAt(3).transform.position - rope.m_Hook.position;
        rope.m_Hook.position = rope.m_Hook.position + new Vector3(1, 0, 0);
        // At 0.02 s a frame, 30 frames are 0.6 s, which is longer than the laser's remaining time,
        // so the laser ends.
        Host.Run("frames", "30");
        AssertNear(offset, ItemAt(3).transform.position - rope.m_Hook.position);
        Assert.Equal(0, LevelInfo.instance.m_isEffectLaser);
        Assert.False(rope.m_ObjectLaser.activeSelf);
    }

    [Fact]
    public void LevelInfoTracksDeletedAndLiveItems()
    {
        // Adding index 2 a second time logs the duplicate message, and index 2 stays deleted.
        Launch("GamePlay", "AddIndexToListDeleted", "2", "AddIndexToListDeleted", "2");
        Assert.Contains("Co Loi duplicat Index", m_Output.ToString());
        Assert.True(LevelInfo.instance.IsDeleted(2));
        Assert.False(LevelInfo.instance.IsDeleted(4));

        // checkAllItem removes only the deleted items that are in the live list.
        Item first = ItemAt(1);
        LevelInfo.instance.DeleteIndexInListLive(first);
        LevelInfo.instance.AddIndexToListDeleted(1);
        LevelInfo.instance.checkAllItem();
        // Item 2 was both deleted and live, so it is destroyed. Item 1 was taken out of the live
        // list first, so it survives.
        Assert.Equal(new[] { 1, 3, 4, 5, 6, 7 }, Object.FindObjectsOfType<Item>().Select(i => i.m_Index));

        // Once item 1 is back in the live list, the next check destroys it.
        LevelInfo.instance.AddIndexToListLive(first);
        LevelInfo.instance.checkAllItem();
        Assert.Null(ItemAt(1));
    }

    [Fact]
    public void SaveManagerSavesAndResetsAllButTheBestScore()
    {
        // Loading from empty PlayerPrefs gives level 1 and no booms.
        SaveManager.load();
        Assert.Equal(1, SaveManager.m_CurrentLevel.NUM);
        Assert.Equal(0, SaveManager.m_Boom.NUM);
        SaveManager.m_Boom.NUM = 2;
        SaveManager.m_ScoreCurrent.NUM = 300;
        SaveManager.m_BestScore.NUM = 900;
        SaveManager.m_CurrentLevel.NUM = 4;
        SaveManager.Save();

        // A launch with no commands only clears memory, so load must read the saved values back
        // from PlayerPrefs.
        Launch();
        SaveManager.load();
        Assert.Equal(new[] { 2, 300, 900, 4 }, new[] { SaveManager.m_Boom.NUM, SaveManager.m_ScoreCurrent.NUM, SaveManager.m_BestScore.NUM, SaveManager.m_CurrentLevel.NUM });
        // Reset sets booms and score to 0 and the level to 1, but keeps the best score of 900.
        SaveManager.Reset();

        Launch();
        SaveManager.load();
        Assert.Equal(new[] { 0, 0, 900, 1 }, new[] { SaveManager.m_Boom.NUM, SaveManager.m_ScoreCurrent.NUM, SaveManager.m_BestScore.NUM, SaveManager.m_CurrentLevel.NUM });
    }

    [Fact]
    public void ShopSellsForCoinsAndLeadsToPlayAndBack()
    {
        // With 0 coins the buy is refused, and the boom count stays at 0.
        Launch("Shop", "buttonBuyBoom");
        ShopScreen shop = Object.FindObjectsOfType<ShopScreen>().Single();
        Assert.Equal("Don't enought Coin.", shop.m_DialogText.text);
        Assert.Equal("0", shop.m_NumBoom.text);

        SaveManager.m_ScoreCurrent.NUM = 200;
        // 200 coins become 50 after one boom, so this buy costs 150.
        Host.Run("buttonBuyBoom");
        Assert.Equal(new[] { "Thanks You.", "1", "50" }, new[] { shop.m_DialogText.text, shop.m_NumBoom.text, shop.m_CoinNumber.text });

        // What a buy saves is what the next launch shows.
        Launch("Shop");
        shop = Object.FindObjectsOfType<ShopScreen>().Single();
        Assert.Equal(new[] { "1", "50" }, new[] { shop.m_NumBoom.text, shop.m_CoinNumber.text });

        // Play starts a fresh level even where one was left in play.
        SaveManager.m_IsSaveIngame.NUM = 1;
        Host.Run("buttonPlayGame", "frames", "1");
        Assert.Empty(Object.FindObjectsOfType<ShopScreen>());
        Assert.Equal(STATE_Action.TYPE_IDE, RopeMiner.instance.m_typeAction);
        Assert.Equal(7, Object.FindObjectsOfType<Item>().Length);

        Host.Run("Shop", "buttonBack");
        // Back from the shop lands on a scene holding the single ranking panel.
        Assert.Single(Object.FindObjectsOfType<MyRanking>());
    }

    [Fact]
    public void RatePromptShowsOnLaunchThreeThenEveryFifthUntilRated()
    {
        // The prompt is expected on launches 3 and 8. After rating on launch 8 it must stay
        // hidden, including on launch 13, where it would otherwise come up next.
        for (int launch = 1; launch <= 13; launch++)
        {
            Launch();
            GameObject panel = Object.FindObjectsOfType<MyRanking>().Single().m_panel;
            Assert.Equal(launch == 3 || launch == 8, panel.activeSelf);
            if (launch == 3)
            {
                Host.Run("PressNo");
                Assert.False(panel.activeSelf);
            }
            if (launch == 8)
            {
                // The panel hides at once, but the store link opens only on the 13th frame after
                // the press.
                Host.Run("PressRate", "frames", "12");
                Assert.False(panel.activeSelf);
                Assert.DoesNotContain("open URL", m_Output.ToString());
                Host.Run("frames", "1");
                Assert.Contains("open URL: market://details?id=com.example.miner", m_Output.ToString());
            }
        }
    }

    [Fact]
    public void OneSoundEngineIsKeptAndObeysTheMusicAndEffectsSwitches()
    {
        // Loading two scenes in a row must still leave exactly one SoundEngine, the one held in
        // the instance field.
        Launch("Shop", "MainMenu");
        SoundEngine sound = SoundEngine.instance;
        Assert.Same(sound, Object.FindObjectsOfType<SoundEngine>().Single());
        Assert.True(sound._AUdioSourceBG.isPlaying && sound._AUdioSourceBG.loop);
        Assert.Equal("soundBG1", sound._AUdioSourceBG.clip.name);

        sound.PauseSound();
        Assert.False(sound._AUdioSourceBG.isPlaying);
        sound.ResumeSound();
        Assert.True(sound._AUdioSourceBG.isPlaying);
        sound.PlayOneShot(sound._soundCoin1);
        // This call passes its own source and true, and the test expects SFX2 to play the pull
        // sound on a loop.
        sound.PlayOneShot(sound._AUdioSourceSFX2, sound._soundPull, true);
        Assert.Contains("sound: soundCoin1", m_Output.ToString());
        Assert.True(sound._AUdioSourceSFX2.isPlaying && sound._AUdioSourceSFX2.loop);

        sound.stopSound();
        // With both switches off, the looping music does not start and the one-shot sound is not
        // logged.
        SoundEngine.m_isSoundMusic = false;
        SoundEngine.m_isSoundSFX = false;
        sound.PlayLoop(sound._soundBG2);
        sound.PlayOneShot(sound._soundWin);
        Assert.False(sound._AUdioSourceBG.isPlaying);
        Assert.DoesNotContain("soundWin", m_Output.ToString());
    }
}
