/*
 * Exercises the DataManager table loader and the battle sound calls. The data tests either load
 * the shipped tables as they are, or first use Scene.Set to replace one serialized table field
 * with a small JSON asset. Each test then runs the load through Host.LoadData and checks the
 * static lists and dictionaries it fills. The sound test boots the full scene and redirects
 * Console output to catch the clip that each call reports.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.Model.Character;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests : Host
    {
        [Fact]
        public void ShippedTablesLoadWithOnePartySkillPerStarGroup()
        {
            var data = Scene.AddDataManager(new GameObject("data"));
            Assert.True(LoadData(data));

            // The shipped hero table has three entries, and the dictionary keys keep their table
            // order.
            Assert.Equal(new[] { "green_arrow", "harley_quinn", "batman" }, DataManager.BaseHeroes.Keys);
            Assert.Equal("Boss", DataManager.BaseNPC["hades"].Type.ToString());
            Assert.Equal(2, DataManager.DailyGift[1].GiftItem.Amount);
            // The list and the dictionary hold the same skill object, not two copies, so a change
            // made through one lookup shows in the other.
            Assert.Same(DataManager.ListBaseDataSkillParty[0], DataManager.DictBaseSkillParty["rain_arrows"]);
            var skills = DataManager.ListAllSkillParties;
            // The shipped table yields exactly one party skill for star 1 and one for star 2, in
            // that order.
            Assert.Equal(new[] { 1, 2 }, skills.Select(s => s.SkillStar));
            Assert.Equal(new[] { "green_arrow", "batman" }, skills[0].ListHeroRequriment.Select(h => h.BaseName));
            // DictAllSkillParties is keyed by Id and points at the very objects held in
            // ListAllSkillParties.
            Assert.All(skills, s => Assert.Same(s, DataManager.DictAllSkillParties[s.Id]));
            Assert.Equal(Constant.SkillParty.Rain_Arrows, skills[1].SkillType);
            Assert.Equal(135, DataManager.DictAI_NPC[Constant.AiType.Type_2].AngleRotate.x);
        }

        [Fact]
        public void FirstNameWinsForHeroesAndNpcs()
        {
            var data = Scene.AddDataManager(new GameObject("data"));
            // Both tables repeat a name with different values, so the test can tell which entry
            // the dictionary keeps.
            Scene.Set(data, "dataBaseHeroes", Asset<BaseDataHeroes>("{\"dataHeroes\": [{\"name\": \"x\", \"base_attack_value\": 1}, {\"name\": \"x\", \"base_attack_value\": 2}]}"));
            Scene.Set(data, "dataBaseNpc", Asset<BaseDataNpc>("{\"dataNpc\": [{\"name\": \"y\", \"base_gold\": 1}, {\"name\": \"y\", \"base_gold\": 2}]}"));
            Assert.True(LoadData(data));

            // The lists keep both duplicate rows; only the dictionaries collapse them.
            Assert.Equal(2, DataManager.ListBaseHeroes.Count);
            // A value of 1 shows that the first row with a name is kept and the later duplicate is
            // dropped without an error.
            Assert.Equal(1, Assert.Single(DataManager.BaseHeroes).Value.BaseAttack);
            Assert.Equal(2, DataManager.ListBaseNpc.Count);
            Assert.Equal(1, Assert.Single(DataManager.BaseNPC).Value.BaseGold);
        }

        [Fact]
        public void ADuplicateAiTypeStopsTheLoadBeforeTheCallback()
        {
            var data = Scene.AddDataManager(new GameObject("data"));
            // Two rows with aiType Type_1 make the load stop before its callback, so LoadData
            // waits out its 50 frames and returns false.
            Scene.Set(data, "dataAI_Hero", Asset<DataTypeAI>("{\"dataAI\": [{\"aiType\": \"Type_1\"}, {\"aiType\": \"Type_1\"}]}"));

            Assert.False(LoadData(data));
            // The NPC AI dictionary stays empty after the failed load.
            Assert.Empty(DataManager.DictAI_NPC);
        }

        [Fact]
        public void SetListsRebuildTheLookupsWithoutLoading()
        {
            var data = Scene.AddDataManager(new GameObject("data"));
            Scene.Set(data, "dataBaseHeroes", Asset<BaseDataHeroes>("{\"dataHeroes\": [{\"name\": \"x\"}, {\"name\": \"x\"}, {\"name\": \"z\"}]}"));
            // InitStatic alone leaves both name dictionaries null; they are built only by the Set
            // methods or by a full load.
            data.InitStatic();
            Assert.Null(DataManager.BaseHeroes);
            Assert.Null(DataManager.BaseNPC);

            // These calls rebuild the dictionaries from the serialized lists without running
            // InitData.
            data.SetListBaseHeroes();
            data.SetListBaseNpc();

            // With rows x, x, z the keys are x and z, so the duplicate collapses here as it does
            // in a full load.
            Assert.Equal(new[] { "x", "z" }, DataManager.BaseHeroes.Keys);
            // The NPC field was not replaced, so the NPC list still holds the three shipped rows.
            Assert.Equal(3, DataManager.ListBaseNpc.Count);
        }
    }

    public class SoundTests : Host
    {
        [Fact]
        public void EachBattleSoundPlaysItsOwnClip()
        {
            // Boot waits until the ad requests and rewards are ready, so the sound manager exists
            // before any clip is played.
            var scene = Boot(ClockUrl);
            var plays = new (Action, string)[]
            {
                (SoundBattleManager.PlaySoundItemBuff, "soundUseItemBuffHp"),
                (SoundBattleManager.PlaySoundItemIceCold, "sounduseItemIceCold"),
                (SoundBattleManager.PlaySoundItemShield, "soundUseItemDefense"),
                (SoundBattleManager.PlaySoundItemPowerUp, "soundUseItemPowerUp"),
                (SoundBattleManager.PlaySoundImpactItems, "soundImpactItem"),
                (() => SoundBattleManager.SoundReceiveDamage(AttackBodyCollider.TypeBody.Head), "soundNpcReceiveHeadShot"),
                (() => SoundBattleManager.SoundReceiveDamage(AttackBodyCollider.TypeBody.Body), "soundNpcReceiveBody"),
                (() => SoundBattleManager.SoundReceiveDamage(AttackBodyCollider.TypeBody.Different), "soundNpcReceiveBody"),
                (SoundBattleManager.SoundPorjectileImpactProjectile, "soundImpactWepon"),
                (SoundBattleManager.SoundPorjectileImpactVatCan, "soundImpactVatCan"),
            };
            // The sound object is switched off and on once before the checks; the last assertion
            // then confirms that Instance still points to this same object.
            scene.SoundBattle.gameObject.SetActive(false);
            scene.SoundBattle.gameObject.SetActive(true);
            // The real console writer is kept so that the finally block restores it even when an
            // assertion fails.
            var console = Console.Out;
            try
            {
                foreach (var (play, clip) in plays)
                {
                    // Each call gets a fresh writer, so the text checked comes from that one call
                    // alone.
                    var output = new StringWriter();
                    Console.SetOut(output);
                    play();
                    // Body and Different both expect soundNpcReceiveBody; only Head has a clip of
                    // its own.
                    Assert.Equal("[sound] GameManager plays " + clip, output.ToString().Trim());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            // The value 3 is outside the three body parts and throws instead of playing a sound.
            Assert.Throws<NotSupportedException>(() => SoundBattleManager.SoundReceiveDamage((AttackBodyCollider.TypeBody)3));
            Assert.Same(scene.SoundBattle, SoundBattleManager.Instance);
        }
    }
}
