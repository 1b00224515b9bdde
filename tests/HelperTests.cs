/*
 * Tests the lookup and maths helpers: the sprite atlas, GameHelper's sprites, colours, scene
 * loading, aiming maths, screen-to-world mapping, battle item picks, hero ordering, prefab and map
 * names, and the language switch. Some checks need no setup, while others first boot the scene,
 * load the data tables or build a BattleManager with its private fields set through Scene.Set.
 * Random helpers are sampled many times and checked against ranges or value sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Data.Atlas;
using JALLEVIO.StickmanArcher.Data.Map;
using JALLEVIO.StickmanArcher.Helper;
using JALLEVIO.StickmanArcher.Info;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.Model.Character;
using JALLEVIO.StickmanArcher.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class HelperTests : Host
    {
        [Fact]
        public void AtlasFindsSpritesByNameOnceIndexed()
        {
            var atlas = Scene.LoadAsset<DataAtlas>("AtlasUI");
            // Until ReadDictionaryAtlas runs, named properties such as Gold find nothing in the
            // index and throw KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => atlas.Gold);
            // GetSpriteFromList searches the sprite list directly, so it works before indexing and
            // returns null for a missing name.
            Assert.Equal("gem", atlas.GetSpriteFromList("gem").name);

            atlas.ReadDictionaryAtlas();

            Assert.Equal("gold", atlas.Gold.name);
            // Item sprite names do not follow the enum spelling; Buff_Hp_Party maps to
            // item_buff_heath.
            Assert.Equal("item_buff_heath", atlas.GetSripteItem(Constant.ItemType.Buff_Hp_Party).name);
            Assert.Equal("skill_batman", atlas.GetSpriteIconSkillHero(new HeroInfo { Name = "batman" }).name);
            Assert.Equal("passive_Buff_HP_Second", atlas.GetSpritePassive(Constant.PassiveEnum.Buff_HP_Second).name);
            // After indexing, GetSprite throws NotSupportedException for an unknown name rather
            // than returning null.
            Assert.Throws<NotSupportedException>(() => atlas.GetSprite("nothing"));
            Assert.Throws<NotSupportedException>(() => atlas.GetSripteItem(Constant.ItemType.Reward));
            Assert.Null(atlas.GetSpriteFromList("nothing"));
        }

        [Fact]
        public void GameSpritesAndColoursFollowTheLevel()
        {
            // Before the scene boots there is no sprite to return, so the result is null rather
            // than an exception.
            Assert.Null(GameHelper.GetSpriteGroundLevel(1));
            Boot(ClockUrl);

            Assert.Equal("skill_party_rain_arrow", GameHelper.GetSpriteSkillParty(Constant.SkillParty.Rain_Arrows).name);
            Assert.Throws<NotSupportedException>(() => GameHelper.GetSpriteSkillParty(Constant.SkillParty.None));
            // The ground sprite switches from normal to hight between level 39 and level 40.
            Assert.Equal("ground_level_normal", GameHelper.GetSpriteGroundLevel(39).name);
            Assert.Equal("ground_level_hight", GameHelper.GetSpriteGroundLevel(40).name);
            // The ground colour changes between level 19 and level 20, and again by level 40.
            Assert.Equal(0xda / 255f, GameHelper.GetColorGroundLevel(19).r);
            Assert.Equal(0xf9 / 255f, GameHelper.GetColorGroundLevel(20).r);
            Assert.Equal(new Color(0xf6 / 255f, 0x09 / 255f, 0x35 / 255f, 1), GameHelper.GetColorGroundLevel(40));
            // A string that cannot be parsed as a colour gives the default Color, with every
            // channel at zero.
            Assert.Equal(default(Color), GameHelper.StringToColor("not a colour"));
        }

        [Fact]
        public void ScenesCallBackOnceDone()
        {
            int opened = 0, unloaded = 0;
            GameHelper.OpenScene(Constant.BATTLE_SCENE, LoadSceneMode.Additive, () => opened++);
            GameHelper.UnloadScene(Constant.UI_SCENE, () => unloaded++);
            // Neither callback runs during the call itself; each waits for engine frames.
            Assert.Equal((0, 0), (opened, unloaded));

            // The condition is never true, so the loop runs its full limit of 3 frames, which is
            // enough for both scene operations to finish.
            EngineLoop.RunUntil(() => false, 3);

            Assert.Equal((1, 1), (opened, unloaded));
        }

        [Fact]
        public void AimingTurnsADragIntoAVelocity()
        {
            // A drag of length 5 with limit 8 gives 0.5, a drag of length 50 is capped at 1, and a
            // drag of length 0.5 gives 0.
            Assert.Equal(0.5f, GameHelper.GetTouchForce(Vector2.zero, new Vector2(3, 4), 8));
            Assert.Equal(1, GameHelper.GetTouchForce(Vector2.zero, new Vector2(30, 40), 8));
            Assert.Equal(0, GameHelper.GetTouchForce(Vector2.zero, new Vector2(0.5f, 0), 8));
            var velocity = GameHelper.GetForceVelocityCharacter(0.5f, 90, 10);
            // Force 0.5 times 10 gives a speed of 5, pointing straight up at 90 degrees; the
            // result is rounded to absorb floating-point error.
            Assert.Equal((0, 5), (Math.Round(velocity.x, 4), Math.Round(velocity.y, 4)));
            // The speed rises by 0.15 for each 0.2 of force, starting at 0.35 for a force of 0.2.
            Assert.Equal(new[] { 0.35f, 0.5f, 0.65f, 0.8f }, new[] { 0.2f, 0.4f, 0.6f, 0.8f }.Select(GameHelper.GetSpeedProjectileCharacter));
            // With base angle 10 and step 5, the indices alternate around the base: 10, 15, 5, 20,
            // 0.
            Assert.Equal(new[] { 10f, 15, 5, 20, 0 }, Enumerable.Range(0, 5).Select(i => GameHelper.GetShiftedAngle(i, 10, 5)));
            // Angles wrap into range, so 725 gives 5 and -30 gives 330, but exactly 360 stays 360
            // instead of becoming 0.
            Assert.Equal(new[] { 5f, 330, 360 }, new[] { 725f, -30, 360 }.Select(GameHelper.NormalizeAngle));
        }

        [Fact]
        public void ScreenPointsMeetThePlaneAndRenderersInViewAreVisible()
        {
            var camera = new GameObject("camera").AddComponent<Camera>();
            camera.transform.position = new Vector3(2, 3, -10);
            var battle = new GameObject("battle");
            // The object stays inactive while the private camera field is set, so the
            // BattleManager is enabled only once its camera is in place.
            battle.SetActive(false);
            Scene.Set(battle.AddComponent<BattleManager>(), "camera", camera);
            battle.SetActive(true);

            // The middle of a 1920 by 1080 screen lands on the camera's own x and y on the plane z
            // = 5; this overload takes its camera from the BattleManager.
            var center = GameHelper.GetWorldPositionOnPlane(new Vector3(960, 540, 0), 5);
            Assert.Equal((2f, 3f, 5f), (center.x, center.y, center.z));
            var corner = GameHelper.GetWorldPositionOnPlane(camera, new Vector3(1920, 0, 0), 0);
            // The bottom-right corner on the plane z = 0, which is 10 units from the camera, lands
            // 5 * 16 / 9 to the right of the camera and 5 below it.
            Assert.Equal((2 + 5 * 16 / 9f, -2f, 0f), (corner.x, corner.y, corner.z));

            var renderer = new GameObject("box").AddComponent<Renderer>();
            // The box's centre lies 0.4 past the right edge, but half its width still overlaps the
            // view, so it counts as visible.
            renderer.bounds = new Bounds(new Vector3(2 + 5 * 16 / 9f + 0.4f, 3, 0), new Vector3(1, 1, 1));
            Assert.True(renderer.IsVisibleFrom(camera));
            renderer.bounds = new Bounds(new Vector3(2, 9, 0), new Vector3(1, 1, 1));
            Assert.False(renderer.IsVisibleFrom(camera));
            renderer.bounds = new Bounds(new Vector3(2, 3, -20), new Vector3(1, 1, 1));
            // A box behind the camera, at z = -20, is not visible even though it sits on the
            // camera's axis.
            Assert.False(renderer.IsVisibleFrom(camera));
        }

        static PartyCharacter Fighter(float health, bool dead = false)
        {
            var character = new GameObject("fighter").AddComponent<PartyCharacter>();
            character.CurrentHeath = health;
            character.IsDead = dead;
            return character;
        }

        /// <summary>
        /// The parties are attached while the object is inactive, so the BattleManager is enabled
        /// only after its private party fields are set.
        /// </summary>
        static void Parties(IEnumerable<PartyCharacter> left, IEnumerable<PartyCharacter> right)
        {
            var go = new GameObject("battle");
            go.SetActive(false);
            var battle = go.AddComponent<BattleManager>();
            var leftParty = go.AddComponent<Party>();
            var rightParty = go.AddComponent<Party>();
            leftParty.Characters.AddRange(left);
            rightParty.Characters.AddRange(right);
            Scene.Set(battle, "leftParty", leftParty);
            Scene.Set(battle, "rightParty", rightParty);
            go.SetActive(true);
        }

        static List<string> Draw(bool useSunshine)
        {
            // 2000 draws with fixed arguments; only useSunshine varies between the calls.
            return Enumerable.Range(0, 2000).Select(_ => GameHelper.GetRadomItemTypeNameInBattle(Constant.ItemType.Reward, true, 1000, 1000, useSunshine)).ToList();
        }

        [Fact]
        public void BattleItemsFavourDefenceWhenTheLeftPartyIsHurt()
        {
            var destroyed = Fighter(1000);
            UnityEngine.Object.DestroyImmediate(destroyed.gameObject);
            // Only the first fighter, alive with 500 health, should count for the left party; the
            // dead fighter, the null entry and the destroyed fighter sit beside it.
            Parties(new[] { Fighter(500), Fighter(1000, true), null, destroyed }, new[] { Fighter(400) });

            var hurt = Draw(false);
            // With the left party hurt, the health buff makes up roughly a quarter of the draws,
            // between 300 and 700 of 2000.
            Assert.InRange(hurt.Count(n => n == "item_buff_hp_party"), 300, 700);
            // With false as the second argument the given type comes back as its plain name, with
            // no random pick.
            Assert.Equal("item_defense_party", GameHelper.GetRadomItemTypeNameInBattle(Constant.ItemType.Defense_Party, false));

            // The engine is shut down so that the second pair of parties is built on a fresh
            // engine.
            EngineLoop.Shutdown();
            Parties(new[] { Fighter(950) }, new[] { Fighter(900) });
            var healthy = Draw(true);
            // With the left party near full health, the health buff falls to between 50 and 250 of
            // the 2000 draws.
            Assert.InRange(healthy.Count(n => n == "item_buff_hp_party"), 50, 250);
            // Passing true for useSunshine keeps item_sunshine out of the picks, while false lets
            // it appear.
            Assert.DoesNotContain("item_sunshine", healthy);
            Assert.Contains("item_sunshine", Draw(false));
        }

        [Fact]
        public void BattleItemNamesAndRandomPicks()
        {
            Assert.Equal("item_ice_cold_party", GameHelper.GetNameItems(Constant.ItemType.Ice_Cold_Party));
            Assert.Equal("item_boom_character", GameHelper.GetNameItems(Constant.ItemType.Boom_Character));
            Assert.Throws<NotSupportedException>(() => GameHelper.GetNameItems(Constant.ItemType.Reward));
            var items = Enumerable.Range(0, 300).Select(_ => GameHelper.GetItemInfoKillBoss()).ToList();
            // Boss-kill items come in amounts 1 to 3 and in four types, never Boom_Character.
            Assert.Equal(new[] { 1, 2, 3 }, items.Select(i => i.Amount).Distinct().OrderBy(a => a));
            Assert.Equal(4, items.Select(i => i.Type).Distinct().Count());
            Assert.DoesNotContain(items, i => i.Type == Constant.ItemType.Boom_Character);
            // An entry with weight 0 is never picked, so the weights 0 and 1 always give index 1.
            Assert.Equal(1, GameHelper.ChooseRandom(new[] { 0f, 1f }));
            // An empty weight list gives -1.
            Assert.Equal(-1, GameHelper.ChooseRandom(new float[0]));
            Assert.True(Enum.IsDefined(GameHelper.GetRandomEnumValue<Constant.AiType>()));
        }

        [Fact]
        public void PartyHeroesComeFirstLedByTheControlledHero()
        {
            Player.Init();
            Player.Instance.ListHeroInfo.AddRange(new[]
            {
                new HeroInfo { ID = "a", MaxStar = 1 },
                new HeroInfo { ID = "b", MaxStar = 5 },
                new HeroInfo { ID = "c", MaxStar = 2 },
                new HeroInfo { ID = "d", MaxStar = 4 },
                new HeroInfo { ID = "e", MaxStar = 1, CurrentLevelUpgrade = 9 },
            });
            // The id missing has no matching hero and so does not appear in the result.
            Player.Instance.PartyHeroes.AddRange(new[] { "a", "c", "d", "missing" });
            Player.Instance.HeroController = "c";

            // The controlled hero c comes first, then the other party heroes by MaxStar from high
            // to low (d with 4, then a with 1), then the remaining heroes in the same order (b
            // with 5, then e with 1).
            Assert.Equal(new[] { "c", "d", "a", "b", "e" }, GameHelper.FilterHeroesPlayerDefault().Select(h => h.ID));
        }

        [Fact]
        public void PrefabsLoadByName()
        {
            // The prefab is found by Name; with Name robin nothing loads, even though BaseName is
            // batman.
            Assert.Equal("batman", GameHelper.LoadHeroCharacter(new HeroInfo { BaseName = "batman", Name = "batman" }).name);
            Assert.Null(GameHelper.LoadHeroCharacter(new HeroInfo { BaseName = "batman", Name = "robin" }));
            Assert.Equal("hades", GameHelper.LoadNPCharacter(new NpcInfo { Name = "hades" }).name);
            Assert.Equal("Vat_Can_1", GameHelper.LoadObstaceMap(1, MapItem.VatCan.TypeVatCan.B).name);
            // Map 2 has no type-A obstacle prefab, so the result is null rather than an exception.
            Assert.Null(GameHelper.LoadObstaceMap(2, MapItem.VatCan.TypeVatCan.A));
            Assert.Equal("Ground_Boss", GameHelper.LoadGroundTypeMap(1, Constant.GroundNPC.Boss).name);
            // The name helpers return names without loading anything; for map 7 they give
            // Vat_Can_0 for type A and Ground_Npc_1 for Boss.
            Assert.Equal("Vat_Can_0", GameHelper.LoadNameObstaceMap(7, MapItem.VatCan.TypeVatCan.A));
            Assert.Equal("Ground_Npc_1", GameHelper.LoadNameGroundTypeMap(7, Constant.GroundNPC.Boss));
            // The cast value 2 is outside both enums, so each helper throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => GameHelper.LoadObstaceMap(1, (MapItem.VatCan.TypeVatCan)2));
            Assert.Throws<NotSupportedException>(() => GameHelper.LoadNameGroundTypeMap(1, (Constant.GroundNPC)2));
        }

        [Fact]
        public void EachLanguageSetsItsLocalizationName()
        {
            // The expected names are indexed by each enum value's integer, so this array must keep
            // the enum's order.
            var names = new[] { "English", "Russian", "Korean", "Japanese", "Portuguese (Portugal)", "Vietnamese", "Chinese", "Spanish" };
            foreach (LanguageDialog.ItemLanguage.LanguageType type in Enum.GetValues(typeof(LanguageDialog.ItemLanguage.LanguageType)))
            {
                GameHelper.ChangeLanguage(type);
                Assert.Equal(names[(int)type], I2.Loc.LocalizationManager.CurrentLanguage);
            }
            // The value 8 is past the last language and throws.
            Assert.Throws<NotSupportedException>(() => GameHelper.ChangeLanguage((LanguageDialog.ItemLanguage.LanguageType)8));
        }

        [Fact]
        public void AiAimDrawsFromTheHeroAndNpcTables()
        {
            // The AI angle and force ranges come from the loaded tables, so the data must load
            // first.
            Assert.True(LoadData(Scene.AddDataManager(new GameObject("data"))));

            Assert.InRange(GameHelper.GetAngleFollowAIType_Hero(Constant.AiType.Type_1), 30, 40);
            Assert.InRange(GameHelper.GetAngleFollowAIType_NPC(Constant.AiType.Type_5), 150, 160);
            Assert.InRange(GameHelper.GetToucForceFollowAIType_Hero(Constant.AiType.Type_3), 0.7f, 0.8f);
            Assert.InRange(GameHelper.GetTouchForceFollowAIType_NPC(Constant.AiType.Type_2), 0.55f, 0.65f);
        }

        [Fact]
        public void MapNamesForIdsOneToSix()
        {
            // Map ids run from 1 to 6; both 0 and 7 throw.
            Assert.Equal(new[] { "Nifheim", "Knowhere", "Wankada", "Helheimr", "Attilan", "Titan" }, Enumerable.Range(1, 6).Select(GameHelper.GetMapName));
            Assert.Throws<NotSupportedException>(() => GameHelper.GetMapName(7));
            Assert.Throws<NotSupportedException>(() => GameHelper.GetMapName(0));
        }

        [Fact]
        public void MapLayoutClonesShareListsButNotEntries()
        {
            var map = JsonUtility.FromJson<MapItem>("{\"listBuc\": [{\"base_npc\": \"hades\", \"speed\": 2}], \"hasVatCan\": true, \"vatcan\": [{\"typeVatCan\": \"B\", \"speed\": 1}]}");
            // Clone is shallow, so the copy shares the very same list objects.
            var copy = (MapItem)map.Clone();
            Assert.Same(map.ListBuc, copy.ListBuc);
            Assert.Same(map.Vat_Can, copy.Vat_Can);

            // Cloning a single entry gives an independent copy, so changing its speed leaves the
            // entry in the list untouched.
            var monster = (MapItem.BucMonster)map.ListBuc[0].Clone();
            monster.Speed = 5;
            var obstacle = (MapItem.VatCan)map.Vat_Can[0].Clone();
            obstacle.Speed = 7;
            // CurrentLevel is absent from the JSON, yet it reads 1 on the clone.
            Assert.Equal(("hades", 1, 5f, 2f), (monster.BaseNPC, monster.CurrentLevel, monster.Speed, map.ListBuc[0].Speed));
            Assert.Equal((MapItem.VatCan.TypeVatCan.B, 7f, 1f), (obstacle.Type_VatCan, obstacle.Speed, map.Vat_Can[0].Speed));
        }
    }
}
