/*
 * Checks the startup of the whole scene and saving of the player between runs. Boot must finish
 * before the static tables, the Player and the managers can be read. Restart simulates a new
 * launch on the same save folder, so a test can check what a pause or a quit wrote to the prefs.
 */
using System.Collections.Generic;
using EasyMobile;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Info;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests : Host
    {
        [Fact]
        public void BootLoadsEveryTableAndShowsTheStartScreen()
        {
            var scene = Boot(ClockUrl);

            // These counts match the rows in the shipped tables.
            Assert.Equal(3, DataManager.BaseHeroes.Count);
            Assert.Equal(3, DataManager.BaseNPC.Count);
            Assert.Equal(new[] { 2, 2, 2 }, new[] { DataManager.ListShopCoin.Count, DataManager.ListShopDiamond.Count, DataManager.ListShopBundle.Count });
            Assert.Equal(2, DataManager.DailyGift.Count);
            Assert.Equal(2, DataManager.ListAllSkillParties.Count);
            Assert.Equal(5, DataManager.DictAI_Hero.Count);
            Assert.Equal(5, DataManager.DictAI_NPC.Count);
            Assert.NotNull(Player.Instance);
            Assert.Equal("gold", GameManager.Instance.AtlasUI.Gold.name);
            Assert.Equal("gem", GameManager.Instance.BattleAtlas.Gem.name);
            Assert.Equal("English", I2.Loc.LocalizationManager.CurrentLanguage);
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
            Assert.True(scene.StartScreen.gameObject.activeSelf);
            Assert.True(RuntimeManager.IsInitialized());
            Assert.Equal(new[] { "interstitial", "rewarded" }, Advertising.Requested);

            // A second GameManager removes itself, which Unity's overloaded equality reports as
            // null, and the first instance stays the singleton.
            var second = new GameObject("second").AddComponent<GameManager>();
            Assert.True(second == null);
            Assert.Same(scene.GameManager, GameManager.Instance);
        }

        [Fact]
        public void BootAppliesThePlayersLanguage()
        {
            // The Player exists before Boot, so startup reads its language instead of the English
            // default.
            Player.Init();
            Player.Instance.Language = LanguageDialog.ItemLanguage.LanguageType.Japan;

            Boot(ClockUrl);

            Assert.Equal("Japanese", I2.Loc.LocalizationManager.CurrentLanguage);
        }

        static void Play()
        {
            Boot(ClockUrl);
            Player.Instance.ListHeroInfo.Add(new HeroInfo { Name = "batman", BaseName = "batman", ID = "h1", MaxStar = 3 });
            Player.Instance.PartyHeroes.Add("h1");
            Player.Instance.HeroController = "h1";
            Player.Instance.HightestWave = 12;
        }

        [Fact]
        public void PauseSavesThePlayerAndTheNextStartReadsItBack()
        {
            Play();
            // Pause(false) writes nothing, so after the restart the hero list is empty.
            EngineLoop.Pause(false);
            Restart();
            Player.Init();
            Assert.Empty(Player.Instance.ListHeroInfo);

            Play();
            // Pause(true) saves the player, so the next boot reads the hero, party, controller and
            // wave back.
            EngineLoop.Pause(true);
            Restart();
            Boot(ClockUrl);

            var hero = Assert.Single(Player.Instance.ListHeroInfo);
            Assert.Equal(("batman", "h1", 3), (hero.BaseName, hero.ID, hero.MaxStar));
            Assert.Equal(new List<string> { "h1" }, Player.Instance.PartyHeroes);
            Assert.Equal("h1", Player.Instance.HeroController);
            Assert.Equal(12, Player.Instance.HightestWave);
        }

        [Fact]
        public void QuitAlsoSavesTheClockForAStartWithoutTheService()
        {
            Play();
            // The clock time is noted just before the quit so it can be compared with the time
            // restored at the next start.
            var quitAt = ManagerTimer.Instance.Now;
            EngineLoop.Quit();
            Restart();

            // The clock service refuses every request here, so the timer can only use the time
            // saved at quit.
            var scene = Boot(RefusedUrl);

            Assert.Equal(12, Player.Instance.HightestWave);
            // The restored clock is within 2 seconds of the time noted before the quit.
            Assert.InRange((scene.Timer.Now - quitAt).TotalSeconds, 0, 2);
        }
    }
}
