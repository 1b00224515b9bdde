/*
 * Static helpers that read game singletons and resource folders and keep no state of their own.
 * Scene loading and unloading run as coroutines that poll every frame and then call a callback.
 * The aiming helpers chain together: a drag becomes a 0–1 force in GetTouchForce, which
 * GetForceVelocityCharacter turns into a velocity at a given angle. The battle power-up picker
 * builds a list of item types weighted by party health, draws from it, and maps the result to a
 * key through GetNameItems.
 */
using Archon.SwissArmyLib.Coroutines;
using JALLEVIO.StickmanArcher;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JALLEVIO.StickmanArcher.Helper
{
    /// <summary>
    /// Most members throw NotSupportedException for enum or id values their switch does not list,
    /// so adding an enum member means adding a case wherever that enum is switched on here.
    /// </summary>
    public static class GameHelper
    {
        public static void OpenScene(string scene_name, LoadSceneMode mode, Action onCompleted = null)
        {
            // BetterCoroutines runs the enumerator in the Update loop without any MonoBehaviour,
            // so scene loads can start from static code.
            BetterCoroutines.Start(OpenSceneAsync(scene_name, mode, onCompleted), UpdateLoop.Update);
        }

        public static void UnloadScene(string scene_name, Action onCompleted = null)
        {
            BetterCoroutines.Start(UnloadSceneAsync(scene_name, onCompleted), UpdateLoop.Update);
        }

        /// <summary>
        /// Polls the AsyncOperation once per frame until it is done, so onCompleted runs on the
        /// first Update after the load ends. It is never called if the coroutine is stopped
        /// earlier.
        /// </summary>
        private static IEnumerator OpenSceneAsync(string scene_name, LoadSceneMode mode, Action onCompleted = null)
        {
            var async = SceneManager.LoadSceneAsync(scene_name, mode);

            while (!async.isDone)
                yield return null;

            if (onCompleted != null)
                onCompleted();
        }

        private static IEnumerator UnloadSceneAsync(string scene_name, Action onCompleted = null)
        {
            // The unload also completes over later frames, so callers must not touch the scene's
            // objects after this call and before onCompleted fires.
            var async = SceneManager.UnloadSceneAsync(scene_name);

            while (!async.isDone)
                yield return null;

            if (onCompleted != null)
                onCompleted();
        }


        #region NormalizeAngle

        /// <summary>
        /// Wraps by whole turns into the range 0 to 360, with both ends included: 725 becomes 5,
        /// -30 becomes 330, and 360 stays 360 because the loop only runs while the angle is above
        /// 360.
        /// </summary>
        public static float NormalizeAngle(float angle)
        {
            while (angle > 360)
                angle -= 360;
            while (angle < 0)
                angle += 360;
            return angle;
        }

        #endregion
        #region Position
        /// <summary>
        /// Casts the screen point through the battle camera onto the plane z = const, facing along
        /// world forward, so touches map to world points at a chosen depth. BattleManager.Instance
        /// must exist.
        /// </summary>
        public static Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
        {
            float dist = 0f;
            Ray ray = BattleManager.Instance.Camera.ScreenPointToRay(screenPosition);
            // The bool returned by Raycast is not checked, so the point always comes from whatever
            // distance Raycast writes to dist.
            new Plane(Vector3.forward, new Vector3(0, 0, z)).Raycast(ray, out dist);
            return ray.GetPoint(dist);
        }

        public static Vector3 GetWorldPositionOnPlane(Camera camera, Vector3 screenPosition, float z)
        {
            float dist = 0f;
            Ray ray = camera.ScreenPointToRay(screenPosition);
            new Plane(Vector3.forward, new Vector3(0, 0, z)).Raycast(ray, out dist);
            return ray.GetPoint(dist);
        }

        /// <summary>
        /// Tests the renderer's world bounding box against the six camera frustum planes, so a
        /// renderer counts as visible when any part of its box is inside the view, even if its
        /// pixels are hidden.
        /// </summary>
        public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
        {
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
            return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
        }
        #endregion

        #region Hide
        /// <summary>
        /// Unity rejects tags that are not defined in the project's tag list, so only existing tag
        /// names should be passed.
        /// </summary>
        public static void ChangeTag(this GameObject _object, string tag)
        {
            _object.tag = tag;
        }
        #endregion

        #region StringToColor
        public static Color StringToColor(string _color)
        {
            Color color = Color.white;
            // The out parameter always overwrites the Color.white initial value, so the result of
            // a failed parse comes from ColorUtility and not from that initial value.
            ColorUtility.TryParseHtmlString(_color, out color);
            return color;
        }
        #endregion
        #region Character
        /// <summary>
        /// Loads the prefab at Resources path Hero/&lt;BaseName&gt;/&lt;Name&gt; and returns the
        /// asset, not an instance. The result is null when nothing is found there or the asset is
        /// not a GameObject.
        /// </summary>
        public static GameObject LoadHeroCharacter(Info.HeroInfo heroInfo)
        {
            var path_character_view = "Hero/" + heroInfo.BaseName + "/" + heroInfo.Name;
            var character_view = Resources.Load(path_character_view) as GameObject;
            return character_view;
        }

        public static GameObject LoadNPCharacter(Info.NpcInfo npcInfo)
        {
            var path_character_view = "NPC/" + npcInfo.Name;
            var character_view = Resources.Load(path_character_view) as GameObject;
            return character_view;
        }


        /// <summary>
        /// Maps each of the six battle item types to a fixed string key. Any other ItemType throws,
        /// so callers must only pass these six.
        /// </summary>
        public static string GetNameItems(Data.Constant.ItemType itemType)
        {
            string nameItem = string.Empty;
            switch (itemType)
            {
                case Data.Constant.ItemType.PowerUp_Character:
                    nameItem = "item_power_up_character";
                    break;
                case Data.Constant.ItemType.Buff_Hp_Party:
                    nameItem = "item_buff_hp_party";
                    break;
                case Data.Constant.ItemType.Defense_Party:
                    nameItem = "item_defense_party";
                    break;
                case Data.Constant.ItemType.Ice_Cold_Party:
                    nameItem = "item_ice_cold_party";
                    break;
                case Data.Constant.ItemType.Boom_Character:
                    nameItem = "item_boom_character";
                    break;
                case Data.Constant.ItemType.Sunshine:
                    nameItem = "item_sunshine";
                    break;
                default:
                    throw new NotSupportedException("not supported type " + itemType);
            }
            return nameItem;
        }

        /// <summary>
        /// Returns every hero in the player's list, ordered for display: heroes whose ID is in
        /// PartyHeroes come first, then all the rest. Within the party group the hero whose ID
        /// equals HeroController leads, then MaxStar, CurrentLevelUpgrade and Rarity all sort
        /// descending. LINQ ordering is stable, so ties keep their order from ListHeroInfo.
        /// </summary>
        public static List<Info.HeroInfo> FilterHeroesPlayerDefault()
        {
            var partyHeroes = new List<Info.HeroInfo>();

            var otherHeroes = new List<Info.HeroInfo>();

            var sortedHeroes = new List<Info.HeroInfo>();

            for (int i = 0; i < Data.Player.Instance.ListHeroInfo.Count; i++)
            {
                var _heroInfo = Data.Player.Instance.ListHeroInfo[i];
                // Matches on ID, so a party entry with no hero in ListHeroInfo adds nothing, and
                // each hero is placed in exactly one of the two lists.
                if (Data.Player.Instance.PartyHeroes.Exists((string party) => party == _heroInfo.ID))
                {
                    partyHeroes.Add(_heroInfo);
                }
                else
                {
                    otherHeroes.Add(_heroInfo);
                }
            }

            var sortedPartyHeroes = partyHeroes
               .OrderByDescending(_hero => _hero.ID == Data.Player.Instance.HeroController)
               .ThenByDescending(_hero => _hero.MaxStar)
               .ThenByDescending(_hero => _hero.CurrentLevelUpgrade)
               .ThenByDescending(_hero => _hero.Rarity).ToList();

            var sortedOtherHeroes = otherHeroes
                .OrderByDescending(_hero => _hero.MaxStar)
                .ThenByDescending(_hero => _hero.CurrentLevelUpgrade)
               .ThenByDescending(_hero => _hero.Rarity).ToList();

            sortedHeroes.AddRange(sortedPartyHeroes);

            sortedHeroes.AddRange(sortedOtherHeroes);
            return sortedHeroes;

        }

        #endregion
        /// <summary>
        /// Only ids 1 to 6 have a name; any other id throws.
        /// </summary>
        public static string GetMapName(int id)
        {
            var name = string.Empty;
            switch (id)
            {
                case 1:
                    name = "Nifheim";
                    break;
                case 2:
                    name = "Knowhere";
                    break;
                case 3:
                    name = "Wankada";
                    break;
                case 4:
                    name = "Helheimr";
                    break;
                case 5:
                    name = "Attilan";
                    break;
                case 6:
                    name = "Titan";
                    break;
                default:
                    throw new NotSupportedException("not supported type: " + id);
            }
            return name;
        }


        /// <summary>
        /// When isRandom is true, picks a random battle item from a pool of one of each of the six
        /// types, with extra copies added by party health. heathLeftParty and heathRightParty are
        /// the divisors used for the health ratios. When isRandom is false the random draw still
        /// happens, but _type is used instead, so the caller's type must be one GetNameItems
        /// accepts.
        /// </summary>
        public static string GetRadomItemTypeNameInBattle(Data.Constant.ItemType _type, bool isRandom, float heathLeftParty = 1, float heathRightParty = 1, bool useSunshine = false)
        {
            var characterLeft = BattleManager.Instance.LeftParty.Characters;

            var characterRight = BattleManager.Instance.RightParty.Characters;

            Data.Constant.ItemType type = Data.Constant.ItemType.PowerUp_Character;

            var listItemType = new List<Data.Constant.ItemType>()
            {
                Data.Constant.ItemType.Boom_Character,
                Data.Constant.ItemType.Buff_Hp_Party,
                Data.Constant.ItemType.Defense_Party,
                Data.Constant.ItemType.Ice_Cold_Party,
                Data.Constant.ItemType.PowerUp_Character,
                Data.Constant.ItemType.Sunshine,
            };

            float totalHealthLeftParty = 0;

            float totalHealthRightParty = 0;

            // Only living, non-null characters add their current health, so dead characters count
            // as zero.
            for (int i = 0; i < characterLeft.Count; i++)
            {
                if (characterLeft[i] != null && !characterLeft[i].IsDead)
                {
                    totalHealthLeftParty += characterLeft[i].CurrentHeath;
                }
            }

            for (int i = 0; i < characterRight.Count; i++)
            {
                if (characterRight[i] != null && !characterRight[i].IsDead)
                {
                    totalHealthRightParty += characterRight[i].CurrentHeath;
                }
            }

            // Combined health ratio. Example: left 950 of 1000 and right 900 of 1000 gives 1850 /
            // 2000 = 0.925, which takes the first branch. With the default divisors of 1 the ratio
            // is just the total health divided by 2. Float division by zero gives infinity, which
            // passes the test, or NaN, which fails it.
            var ratioHealthParties = (totalHealthRightParty + totalHealthLeftParty) / (heathLeftParty + heathRightParty);

            if (ratioHealthParties > .9f)
            {
                var listItemWinBoss = new List<Data.Constant.ItemType>()
                {
                    Data.Constant.ItemType.PowerUp_Character,
                    Data.Constant.ItemType.PowerUp_Character,
                    Data.Constant.ItemType.PowerUp_Character,
                    Data.Constant.ItemType.Boom_Character,
                    Data.Constant.ItemType.Boom_Character,
                    Data.Constant.ItemType.Boom_Character,
                    Data.Constant.ItemType.Sunshine,
                    Data.Constant.ItemType.Sunshine,
                };
                // The pool grows from 6 to 14 entries: PowerUp_Character and Boom_Character each
                // have a 4/14 chance, Sunshine has 3/14, and each of the other three has 1/14.
                listItemType.AddRange(listItemWinBoss);
            }
            else
            {
                // Only reached when the combined ratio is 0.9 or less, and it looks at the left
                // party alone. Example: 600 of 1000 gives 0.6, below 0.7, so the pool becomes 12
                // entries with Buff_Hp_Party, Ice_Cold_Party and Defense_Party at 3/12 each and
                // the rest at 1/12.
                var ratioHealthLeftParty = totalHealthLeftParty / (heathLeftParty);

                if (ratioHealthLeftParty < .7f)
                {
                    var listItemLowHealth = new List<Data.Constant.ItemType>()
                    {
                        Data.Constant.ItemType.Buff_Hp_Party,
                        Data.Constant.ItemType.Buff_Hp_Party,
                        Data.Constant.ItemType.Ice_Cold_Party,
                        Data.Constant.ItemType.Ice_Cold_Party,
                        Data.Constant.ItemType.Defense_Party,
                        Data.Constant.ItemType.Defense_Party,
                    };
                    listItemType.AddRange(listItemLowHealth);
                }
            }

            // The integer Random.Range excludes its upper bound, so every index in the list can be
            // drawn.
            var index = UnityEngine.Random.Range(0, listItemType.Count);

            type = listItemType[index];

            // A useSunshine value of true turns a drawn Sunshine into PowerUp_Character, so
            // Sunshine cannot be returned from a random pick in that case.
            if (type == Data.Constant.ItemType.Sunshine && useSunshine)
            {
                type = Data.Constant.ItemType.PowerUp_Character;
            }


            if (type == Data.Constant.ItemType.Reward)
            {
                type = Data.Constant.ItemType.PowerUp_Character;
            }

            if (!isRandom)
                type = _type;

            var itemTypeName = GetNameItems(type);
            return itemTypeName;

        }

        /// <summary>
        /// Draws uniformly over the values that Enum.GetValues returns, using the engine's shared
        /// generator. T must be an enum type, or Enum.GetValues throws.
        /// </summary>
        public static T GetRandomEnumValue<T>()
        {
            var values = Enum.GetValues(typeof(T));
            return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
        }

        /// <summary>
        /// Weighted pick: index i is returned with probability weight[i] divided by the sum of all
        /// weights. Example: weights [1, 3] give a total of 4, a roll of 2.5 is not below 1, so 1.5
        /// is left, which is below 3, so the result is 1.
        /// </summary>
        public static int ChooseRandom(float[] arrayRand)
        {
            float total = 0f;
            foreach (float weight in arrayRand)
            {
                total += weight;
            }
            float roll = UnityEngine.Random.value * total;
            for (int i = 0; i < arrayRand.Length; i++)
            {
                if (roll < arrayRand[i])
                {
                    return i;
                }
                roll -= arrayRand[i];
            }
            // Reached when Random.value returns exactly 1, so the roll equals the total, and the
            // last index is chosen. An empty array reaches this line and returns -1.
            return arrayRand.Length - 1;
        }

        #region Language
        /// <summary>
        /// Sets the I2 Localization language by name. The names must match the language names set
        /// up in the localization source.
        /// </summary>
        public static void ChangeLanguage(UI.LanguageDialog.ItemLanguage.LanguageType type)
        {
            switch (type)
            {
                case UI.LanguageDialog.ItemLanguage.LanguageType.English:
                    I2.Loc.LocalizationManager.CurrentLanguage = "English";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.Russian:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Russian";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.Korean:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Korean";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.Japan:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Japanese";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.Portugal:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Portuguese (Portugal)";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.VietNam:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Vietnamese";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.China:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
                    break;
                case UI.LanguageDialog.ItemLanguage.LanguageType.Spain:
                    I2.Loc.LocalizationManager.CurrentLanguage = "Spanish";
                    break;
                default:
                    throw new NotSupportedException("not supported type: " + type);
            }

        }
        #endregion

        #region SkillParty
        /// <summary>
        /// Only Rain_Arrows has a sprite in the UI atlas; every other skill throws.
        /// </summary>
        public static Sprite GetSpriteSkillParty(Data.Constant.SkillParty skillParty)
        {
            switch (skillParty)
            {
                case Data.Constant.SkillParty.Rain_Arrows:
                    return GameManager.Instance.AtlasUI.GetSprite("skill_party_rain_arrow");
                default:
                    throw new NotSupportedException("not supported type: " + skillParty);
            }
        }

        #endregion

        #region String


        public static string GenerateId()
        {
            // Format "N" gives the 32 GUID hex digits with no hyphens. The local time string added
            // afterwards depends on the current culture, so the id format changes between devices.
            string id = System.Guid.NewGuid().ToString("N");
            id = String.Format("{0}_{1}", id, DateTime.Now.ToString());
            return id;
        }

        #endregion

        #region Projectile

        /// <summary>
        /// Turns touch force into a projectile speed. Forces below 0.7 snap to three fixed steps,
        /// and forces from 0.7 up pass through unchanged. Example: 0.2 gives 0.35, 0.4 gives 0.5,
        /// 0.6 gives 0.65, and 0.8 gives 0.8. The smallest speed is therefore 0.35.
        /// </summary>
        public static float GetSpeedProjectileCharacter(float currentTouchForce)
        {
            float speed = 0;

            if (currentTouchForce < .35f)
            {
                speed = .35f;
            }
            else if (currentTouchForce < .5f)
            {
                speed = .5f;
            }
            else if (currentTouchForce < .7f)
            {
                speed = .65f;
            }
            else
            {
                speed = currentTouchForce;
            }

            return speed;
        }

        public static float CalculateSpeedProjectileHero(float baseSpeed, Info.HeroInfo heroInfo)
        {
            float speedProjectile = 0;
            return speedProjectile;
        }

        public static float GetTouchForce(Vector2 startPoint, Vector2 endPoint, float maxForceRadius)
        {
            Vector2 subtract = endPoint - startPoint;

            // Subtracts a dead zone of 1 unit from the drag length, then scales by the radius and
            // clamps to 0–1. Example: a drag from (0,0) to (3,4) has length 5, minus 1 is 4, and
            // with radius 8 the force is 0.5. maxForceRadius must be positive to get a value in
            // 0–1.
            var touchForce = Mathf.Max(0, subtract.magnitude - 1) / maxForceRadius;

            touchForce = Mathf.Clamp(touchForce, 0, 1);

            return touchForce;
        }

        /// <summary>
        /// The angle is in degrees, measured counterclockwise from +x, and the speed is touchForce
        /// times forceVelocity. Example: force 0.5, angle 90 and forceVelocity 10 give about (0,
        /// 5).
        /// </summary>
        public static Vector2 GetForceVelocityCharacter(float touchForce, float angle, float forceVelocity)
        {

            float radAngle = Mathf.PI / 180 * angle;

            float speed = touchForce * forceVelocity;

            var result = new Vector2(Mathf.Cos(radAngle) * speed, Mathf.Sin(radAngle) * speed);

            return result;
        }


        static float GetZangleFromTwoPosition(Transform fromTrans, Transform toTrans)
        {
            if (fromTrans == null || toTrans == null)
                return 0;

            var distX = toTrans.position.x - fromTrans.position.x;
            var distY = toTrans.position.y - fromTrans.position.y;
            // The arguments are in (x, y) order, so the angle is measured clockwise from +y.
            // Normalizing and then negating gives a value from -360 to 0. Example: a target
            // straight to the right gives 90, then -90.
            var angle = Mathf.Atan2(distX, distY) * Mathf.Rad2Deg;
            angle = -GameHelper.NormalizeAngle(angle);
            return angle;
        }
        #endregion

        #region GetshiftedAngle

        /// <summary>
        /// Spreads multi-shot angles on both sides of baseAngle in turn: index 0 stays at the base,
        /// 1 is base + step, 2 is base - step, 3 is base + 2 steps, 4 is base - 2 steps.
        /// </summary>
        public static float GetShiftedAngle(int wayIndex, float baseAngle, float betweenAngle)
        {
            float result = wayIndex % 2 == 0 ? baseAngle - betweenAngle * wayIndex / 2f : baseAngle + betweenAngle * Mathf.Ceil(wayIndex / 2f);

            return result;
        }


        #endregion

        #region GetItemInfoRod

        public static Info.ItemInfo GetItemInfoKillBoss()
        {
            List<Data.Constant.ItemType> list = new List<Data.Constant.ItemType> { Data.Constant.ItemType.Buff_Hp_Party, Data.Constant.ItemType.Defense_Party, Data.Constant.ItemType.Ice_Cold_Party, Data.Constant.ItemType.PowerUp_Character };

            // The integer Random.Range excludes its upper bound, so the amount is 1, 2 or 3, and
            // each of the four item types is equally likely.
            var amount = UnityEngine.Random.Range(1, 4);

            var index = UnityEngine.Random.Range(0, list.Count);

            return new Info.ItemInfo(list[index], amount);
        }
        #endregion


        #region GetAngleFollowAiType

        /// <summary>
        /// Returns a random float between x and y of the AngleRotate entry for aiType in
        /// DataManager.DictAI_Hero, so aiType must have an entry there.
        /// </summary>
        public static float GetAngleFollowAIType_Hero(Data.Constant.AiType aiType)
        {
            var angle = DataManager.DictAI_Hero[aiType].AngleRotate;

            return UnityEngine.Random.Range(angle.x, angle.y);
        }

        /// <summary>
        /// Same as the hero version, but reads the ranges in DataManager.DictAI_NPC.
        /// </summary>
        public static float GetAngleFollowAIType_NPC(Data.Constant.AiType aiType)
        {
            var angle = DataManager.DictAI_NPC[aiType].AngleRotate;

            return UnityEngine.Random.Range(angle.x, angle.y);
        }

        #endregion

        #region GetForceFollowAIType

        /// <summary>
        /// Returns a random shot force between x and y of ForceShoot for aiType, read from
        /// DataManager.DictAI_Hero.
        /// </summary>
        public static float GetToucForceFollowAIType_Hero(Data.Constant.AiType aiType)
        {
            var force = DataManager.DictAI_Hero[aiType].ForceShoot;

            return UnityEngine.Random.Range(force.x, force.y);
        }

        /// <summary>
        /// Same as the hero version, but reads the ranges in DataManager.DictAI_NPC.
        /// </summary>
        public static float GetTouchForceFollowAIType_NPC(Data.Constant.AiType aiType)
        {
            var force = DataManager.DictAI_NPC[aiType].ForceShoot;

            return UnityEngine.Random.Range(force.x, force.y);
        }
        #endregion

        #region GetSpriteMapByType
        /// <summary>
        /// Loads the obstacle prefab at Resources path Map/Map_&lt;index_map&gt;/Vat_Can_0 or
        /// Vat_Can_1. The result is null when no GameObject is found there.
        /// </summary>
        public static GameObject LoadObstaceMap(int index_map, Data.Map.MapItem.VatCan.TypeVatCan typeVatCan)
        {
            string nameObstacle = string.Empty;

            switch (typeVatCan)
            {
                case Data.Map.MapItem.VatCan.TypeVatCan.A:
                    nameObstacle = "Vat_Can_0";
                    break;
                case Data.Map.MapItem.VatCan.TypeVatCan.B:
                    nameObstacle = "Vat_Can_1";
                    break;

                default:
                    throw new NotSupportedException("not supported type " + typeVatCan);
            }
            var path = "Map/Map_" + index_map + "/" + nameObstacle;
            var prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
            return prefab;
        }

        /// <summary>
        /// Loads the ground prefab at Map/Map_&lt;index_map&gt;/Ground_Npc or Ground_Boss,
        /// following the same rules as the obstacle loader.
        /// </summary>
        public static GameObject LoadGroundTypeMap(int index_map, Data.Constant.GroundNPC groundNPC)
        {
            string nameObstacle = string.Empty;

            switch (groundNPC)
            {

                case Data.Constant.GroundNPC.NPC:
                    nameObstacle = "Ground_Npc";
                    break;
                case Data.Constant.GroundNPC.Boss:
                    nameObstacle = "Ground_Boss";
                    break;

                default:
                    throw new NotSupportedException("not supported type " + groundNPC);
            }
            var path = "Map/Map_" + index_map + "/" + nameObstacle;
            var prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
            return prefab;
        }

        /// <summary>
        /// Returns only the obstacle name for the type, without building a path or loading
        /// anything.
        /// </summary>
        public static string LoadNameObstaceMap(int index_map, Data.Map.MapItem.VatCan.TypeVatCan typeVatCan)
        {
            string nameObstacle = string.Empty;

            switch (typeVatCan)
            {
                case Data.Map.MapItem.VatCan.TypeVatCan.A:
                    nameObstacle = "Vat_Can_0";
                    break;
                case Data.Map.MapItem.VatCan.TypeVatCan.B:
                    nameObstacle = "Vat_Can_1";
                    break;

                default:
                    throw new NotSupportedException("not supported type " + typeVatCan);
            }
            return nameObstacle;
        }


        /// <summary>
        /// Returns a name only, Ground_Npc_0 for NPC and Ground_Npc_1 for Boss; nothing is loaded.
        /// </summary>
        public static string LoadNameGroundTypeMap(int index_map, Data.Constant.GroundNPC groundNPC)
        {
            string nameObstacle = string.Empty;

            switch (groundNPC)
            {

                case Data.Constant.GroundNPC.NPC:
                    nameObstacle = "Ground_Npc_0";
                    break;
                case Data.Constant.GroundNPC.Boss:
                    nameObstacle = "Ground_Npc_1";
                    break;

                default:
                    throw new NotSupportedException("not supported type " + groundNPC);
            }
            return nameObstacle;
        }

        #endregion

        #region GetSprite
        public static Sprite GetSpriteGroundLevel(int level)
        {
            // Returns null while GameManager.Instance is null, so callers must handle a missing
            // sprite.
            if (GameManager.Instance == null) return null;

            Sprite sp = null;

            // The sprite switches at level 40, the same level at which GetColorGroundLevel
            // switches to its last colour.
            if (level < 40)
            {
                sp = GameManager.Instance.AtlasUI.GetSprite("ground_level_normal");
            }
            else
            {
                sp = GameManager.Instance.AtlasUI.GetSprite("ground_level_hight");
            }
            return sp;
        }

        /// <summary>
        /// Three colour bands: levels below 20, levels 20 to 39, and 40 and above. Each is an HTML
        /// colour string parsed through StringToColor.
        /// </summary>
        public static Color GetColorGroundLevel(int level)
        {
            var str = string.Empty;

            if (level < 20)
            {
                str = "#dadadaff";
            }
            else if (level < 40)
            {
                str = "#f9ff4dff";
            }
            else
            {
                str = "#f60935ff";
            }

            return StringToColor(str);
        }



        #endregion
    }
}
