// The start scene, built as Unity's scene loader would: each object created inactive, its
// components added, their serialized fields set (data assets read from Assets/), then activated.
using System;
using System.IO;
using System.Reflection;
using DailyReward;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Data.Atlas;
using JALLEVIO.StickmanArcher.Data.Shop;
using JALLEVIO.StickmanArcher.Data.SkillParty;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.Sound;
using JALLEVIO.StickmanArcher.UI.LoadingScene;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Build fills these references so the caller can read the components' state after the frames
    /// have run.
    /// </summary>
    public class Scene
    {
        public GameManager GameManager;
        public DataManager DataManager;
        public ManagerTimer Timer;
        public TimedRewards Rewards;
        public SoundBattleManager SoundBattle;
        public GameStartScreen StartScreen;

        /// <summary>A ScriptableObject asset from Assets/NAME.json.</summary>
        public static T LoadAsset<T>(string name) where T : ScriptableObject, new()
        {
            // FromJsonOverwrite fills the serialized fields of the existing instance, so a field
            // absent from the JSON keeps its default. For example, ShopCoin reads
            // BASE/Assets/ShopCoin.json, and a missing file throws from File.ReadAllText.
            var asset = ScriptableObject.CreateInstance<T>();
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", name + ".json")), asset);
            // The asset is named after its file.
            asset.name = name;
            return asset;
        }

        /// <summary>Sets a serialized field, as the scene file does.</summary>
        public static void Set(object target, string field, object value)
        {
            // NonPublic is included so private serialized fields can be reached. A private field
            // declared only in a base class is not found, and GetField then returns null, so
            // SetValue throws NullReferenceException; a value of the wrong type throws
            // ArgumentException.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>The DataManager of the scene with the shipped assets, its object still inactive.</summary>
        public static DataManager AddDataManager(GameObject owner)
        {
            // Every field must be set while the owner is still inactive, because EngineLoop sends
            // Awake only when a component's object is active.
            var data = owner.AddComponent<DataManager>();
            Set(data, "dataBaseHeroes", LoadAsset<BaseDataHeroes>("BaseDataHeroes"));
            Set(data, "dataBaseNpc", LoadAsset<BaseDataNpc>("BaseDataNpc"));
            // This asset comes from no file, only as a fresh instance.
            Set(data, "dataPlayerConfig", ScriptableObject.CreateInstance<PlayerSettings>());
            Set(data, "dataShopCoin", LoadAsset<ShopData>("ShopCoin"));
            Set(data, "dataShopDiamond", LoadAsset<ShopData>("ShopDiamond"));
            Set(data, "dataShopBundle", LoadAsset<ShopData>("ShopBundle"));
            Set(data, "dataDailyGift", LoadAsset<BaseDataDailyGift>("BaseDataDailyGift"));
            Set(data, "dataSkillParty", LoadAsset<DataSkillParty>("DataSkillParty"));
            // DataTypeAI is read twice, from two files, once for heroes and once for NPCs.
            Set(data, "dataAI_Hero", LoadAsset<DataTypeAI>("DataTypeAI_Hero"));
            Set(data, "dataAI_NPC", LoadAsset<DataTypeAI>("DataTypeAI_NPC"));
            return data;
        }

        public static Scene Build(string worldClockUrl)
        {
            var scene = new Scene();
            // DataManager, SoundManager, GameManager and UILoadingScene all share this one object.
            var game = Inactive("GameManager");
            scene.DataManager = AddDataManager(game);
            var sound = game.AddComponent<SoundManager>();
            scene.GameManager = game.AddComponent<GameManager>();
            Set(scene.GameManager, "soundManager", sound);
            Set(scene.GameManager, "dataManager", scene.DataManager);
            // The material is created in code with only a name set.
            Set(scene.GameManager, "grayScale", new Material { name = "GrayScale" });
            Set(scene.GameManager, "atlasUI", LoadAsset<DataAtlas>("AtlasUI"));
            Set(scene.GameManager, "battleAtlas", LoadAsset<DataAtlas>("AtlasBattle"));
            Set(scene.GameManager, "uiLoadingScene", game.AddComponent<UILoadingScene>());

            var timer = Inactive("ManagerTimer");
            scene.Timer = timer.AddComponent<ManagerTimer>();
            // The URL is set before activation, so ManagerTimer already holds it when its Awake
            // runs.
            Set(scene.Timer, "worldClockUrl", worldClockUrl);

            var rewards = Inactive("TimedRewards");
            scene.Rewards = rewards.AddComponent<TimedRewards>();

            var soundBattle = Inactive("SoundBattleManager");
            scene.SoundBattle = soundBattle.AddComponent<SoundBattleManager>();
            // Each private instance field of type AudioClip receives an empty clip named after the
            // field, for example a field battleMusic gets a clip named battleMusic. Fields of
            // other types stay unset.
            foreach (var field in typeof(SoundBattleManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(AudioClip)) field.SetValue(scene.SoundBattle, new AudioClip { name = field.Name });
            }

            var startScreen = Inactive("GameStartScreen");
            scene.StartScreen = startScreen.AddComponent<GameStartScreen>();

            // Objects are activated in this order, so components of the GameManager object get
            // their first Awake and OnEnable before ManagerTimer's, and so on down to
            // GameStartScreen. Start waits for the first EngineLoop.Frame.
            foreach (var go in new[] { game, timer, rewards, soundBattle, startScreen }) go.SetActive(true);
            return scene;
        }

        /// <summary>
        /// Components added to an object from here get no Awake until Build activates it.
        /// </summary>
        static GameObject Inactive(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
    }
}
