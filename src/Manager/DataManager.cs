/*
 * Loads the game's static data assets into lists and lookup dictionaries once at startup and
 * exposes them through static accessors. InitData runs as a coroutine and calls the Read methods
 * in a fixed order. Each one fills its list or dictionary from a serialized asset and then yields
 * one frame, and the caller's callback runs only after the last one. The static accessors read
 * through the single instance field. They are only meaningful once a DataManager exists and
 * InitData has finished, and before that most of the dictionaries are null. The synchronous Set
 * methods rebuild the hero and NPC lookups without running a coroutine.
 */
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Data.Base;
using static JALLEVIO.StickmanArcher.Data.Constant;
using JALLEVIO.StickmanArcher.Data.DailyGift;
using JALLEVIO.StickmanArcher.Data.Shop;
using JALLEVIO.StickmanArcher.Data.SkillParty;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Manager
{
    public class DataManager : MonoBehaviour
    {
        /// <summary>
        /// Every asset here is dereferenced by its Read method without a null check. An unassigned
        /// one makes InitData throw at that step, and the callback never runs.
        /// </summary>
        [SerializeField] [Required] [HeaderAttribute("Base Data Init")]
        BaseDataHeroes dataBaseHeroes;

        [SerializeField] [Required]
        BaseDataNpc dataBaseNpc;

        [SerializeField] [Required]
        PlayerSettings dataPlayerConfig;

        [SerializeField] [Required]
        ShopData dataShopCoin;

        [SerializeField] [Required]
        ShopData dataShopDiamond;

        [SerializeField] [Required]
        ShopData dataShopBundle;

        [SerializeField] [Required]
        BaseDataDailyGift dataDailyGift;

        [SerializeField] [Required]
        DataSkillParty dataSkillParty;

        [SerializeField]
        DataTypeAI dataAI_Hero;

        [SerializeField]
        DataTypeAI dataAI_NPC;

        /// <summary>
        /// These lists are filled by the Read methods rather than by hand; they are serialized but
        /// hidden from the inspector.
        /// </summary>
        [SerializeField] [HeaderAttribute("Config In Game")] [HideInInspector]
        List<BaseHero> listBaseHero;

        [SerializeField] [HideInInspector]
        List<BaseNpc> listBaseNpc;

        [SerializeField] [HideInInspector]
        List<ShopItems> listShopCoin;

        [SerializeField] [HideInInspector]
        List<ShopItems> listShopDiamond;

        [SerializeField] [HideInInspector]
        List<ShopItems> listShopBundle;

        [SerializeField] [HideInInspector]
        List<DailyGiftItem> listDailyGift;

        [SerializeField] [HideInInspector]
        List<DataMap> listMapsMonster;

        [SerializeField] [HideInInspector]
        List<DataMap> listMapsBoss;

        [SerializeField] [HideInInspector]
        List<DataSkill> listBaseDataSkillParty;

        /// <summary>
        /// These lookup tables are built from the lists above. They stay null until InitData or the
        /// Set methods run, so the matching static accessors return null before then.
        /// </summary>
        Dictionary<string, BaseHero> dictBaseHeroes;
        Dictionary<string, BaseNpc> dictBaseNPC;
        Dictionary<string, DataSkill> dictBaseSkillParty;
        List<ElementSkillParty> listAllSkillParties;
        Dictionary<string, ElementSkillParty> dictAllSkillParties;

        /// <summary>
        /// The AI tables start empty rather than null, and reading replaces them with new
        /// dictionaries.
        /// </summary>
        Dictionary<AiType, BaseAiType> dictAI_Hero = new Dictionary<AiType, BaseAiType>();
        Dictionary<AiType, BaseAiType> dictAI_NPC = new Dictionary<AiType, BaseAiType>();

        /// <summary>
        /// The last DataManager constructed, or the last one to call InitData or InitStatic,
        /// becomes the shared instance used by every static accessor.
        /// </summary>
        static DataManager instance;
        public DataManager()
        {
            instance = this;
        }

        #region GETTER

        public static DataManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Static accessors dereference instance, so calling them before any DataManager is created
        /// throws NullReferenceException. They return the fields themselves, so a caller that edits
        /// a returned list or dictionary changes what every other caller sees.
        /// </summary>
        public static Dictionary<string, BaseHero> BaseHeroes
        {
            get { return instance.dictBaseHeroes; }
        }

        public static Dictionary<string, BaseNpc> BaseNPC
        {
            get { return instance.dictBaseNPC; }
        }

        public static List<BaseNpc> ListBaseNpc
        {
            get { return instance.listBaseNpc; }
        }

        public static List<ShopItems> ListShopCoin
        {
            get { return instance.listShopCoin; }
        }

        public static List<ShopItems> ListShopBundle
        {
            get { return instance.listShopBundle; }
        }

        public static List<ShopItems> ListShopDiamond
        {
            get { return instance.listShopDiamond; }
        }

        public static List<BaseHero> ListBaseHeroes
        {
            get { return instance.listBaseHero; }
        }

        public static List<DailyGiftItem> DailyGift
        {
            get { return instance.listDailyGift; }
        }

        public static List<DataMap> ListMapsMonster
        {
            get { return instance.listMapsMonster; }
        }

        public static List<DataMap> ListMapsBoss
        {
            get { return instance.listMapsBoss; }
        }

        public static List<DataSkill> ListBaseDataSkillParty
        {
            get { return instance.listBaseDataSkillParty; }
        }

        public static Dictionary<string, DataSkill> DictBaseSkillParty
        {
            get { return instance.dictBaseSkillParty; }
        }

        public static List<ElementSkillParty> ListAllSkillParties
        {
            get { return instance.listAllSkillParties; }
        }

        public static Dictionary<string, ElementSkillParty> DictAllSkillParties
        {
            get { return instance.dictAllSkillParties; }
        }

        public static Dictionary<AiType, BaseAiType> DictAI_Hero
        {
            get { return instance.dictAI_Hero; }
        }

        public static Dictionary<AiType, BaseAiType> DictAI_NPC
        {
            get { return instance.dictAI_NPC; }
        }

        public PlayerSettings DataPlayerConfig
        {
            get { return dataPlayerConfig; }
        }
        #endregion

        #region FUNCTION

        /// <summary>
        /// The steps run in sequence because each yield return waits for the nested read to finish.
        /// The callback is invoked only after the last one, so code in it can rely on every table
        /// being filled. A null callback is allowed and simply skipped.
        /// </summary>
        public IEnumerator InitData(Action callBack)
        {
            instance = this;
            yield return ReadBaseHeroes();
            yield return ReadBaseNPC();
            yield return ReadBaseShopCoin();
            yield return ReadBaseShopDiamond();
            yield return ReadBaseShopBundle();
            yield return ReadBaseDailyGift();
            yield return ReadSkillParty();
            yield return ReadBaseAI_Hero();
            yield return ReadBaseAI_NPC();

            callBack?.Invoke();
        }

        IEnumerator ReadBaseHeroes()
        {
            listBaseHero = dataBaseHeroes.Heroes;
            dictBaseHeroes = new Dictionary<string, BaseHero>();
            // Heroes are keyed by Name, and the first hero with a given name wins. For example,
            // two heroes both named X leave the list with two entries and the dictionary with one,
            // pointing at the earlier hero.
            for (int i = 0; i < listBaseHero.Count; i++)
            {
                if (!dictBaseHeroes.ContainsKey(listBaseHero[i].Name)) dictBaseHeroes.Add(listBaseHero[i].Name, listBaseHero[i]);
            }
            yield return null;
        }

        IEnumerator ReadBaseNPC()
        {
            listBaseNpc = dataBaseNpc.NPC;
            dictBaseNPC = new Dictionary<string, BaseNpc>();
            for (int i = 0; i < listBaseNpc.Count; i++)
            {
                // NPCs follow the same first-name-wins rule as the heroes, so a repeated name
                // stays in the list but not in the dictionary.
                if (!dictBaseNPC.ContainsKey(listBaseNpc[i].Name)) dictBaseNPC.Add(listBaseNpc[i].Name, listBaseNpc[i]);
            }
            yield return null;
        }

        IEnumerator ReadBaseShopCoin()
        {
            // The shop and daily gift lists are taken from their assets as they are, with no
            // lookup built for them.
            listShopCoin = dataShopCoin.Data;
            yield return null;
        }

        IEnumerator ReadBaseShopDiamond()
        {
            listShopDiamond = dataShopDiamond.Data;
            yield return null;
        }

        IEnumerator ReadBaseShopBundle()
        {
            listShopBundle = dataShopBundle.Data;
            yield return null;
        }

        IEnumerator ReadBaseDailyGift()
        {
            listDailyGift = dataDailyGift.Data;
            yield return null;
        }

        IEnumerator ReadBaseAI_Hero()
        {
            dictAI_Hero = new Dictionary<AiType, BaseAiType>();
            for (int i = 0; i < dataAI_Hero.AIType.Count; i++)
            {
                // Add throws ArgumentException if two entries share an AiType, unlike the hero and
                // NPC tables, which skip duplicates. Each AI type must therefore appear once per
                // asset or InitData stops here.
                dictAI_Hero.Add(dataAI_Hero.AIType[i].AiType, dataAI_Hero.AIType[i]);
            }
            yield return null;
        }

        IEnumerator ReadBaseAI_NPC()
        {
            dictAI_NPC = new Dictionary<AiType, BaseAiType>();
            for (int i = 0; i < dataAI_NPC.AIType.Count; i++)
            {
                dictAI_NPC.Add(dataAI_NPC.AIType[i].AiType, dataAI_NPC.AIType[i]);
            }
            yield return null;
        }

        IEnumerator ReadSkillParty()
        {
            listBaseDataSkillParty = dataSkillParty.SkillParties;
            dictBaseSkillParty = new Dictionary<string, DataSkill>();
            listAllSkillParties = new List<ElementSkillParty>();
            dictAllSkillParties = new Dictionary<string, ElementSkillParty>();

            for (int i = 0; i < listBaseDataSkillParty.Count; i++)
            {
                // Skills are keyed by Id with Add, so a repeated Id throws and stops InitData
                // before the callback.
                dictBaseSkillParty.Add(listBaseDataSkillParty[i].Id, listBaseDataSkillParty[i]);
            }

            for (int d = 0; d < listBaseDataSkillParty.Count; d++)
            {
                DataSkill skillParty = listBaseDataSkillParty[d];
                // Each skill supplies its hero requirements grouped under int keys. A skill
                // returning null or no groups produces no ElementSkillParty entries.
                Dictionary<int, List<DataSkill.HeroInfo>> listHeroes = skillParty.GetAllHeroRequriment();
                if (listHeroes == null || listHeroes.Count == 0) continue;

                foreach (var element in listHeroes)
                {
                    // One ElementSkillParty is built per key, so a skill with requirement groups
                    // under keys 1 and 2 yields two entries. Each entry goes into both the flat
                    // list and the dictionary under its own Id, and a repeated Id throws.
                    ElementSkillParty item = new ElementSkillParty(element.Key, skillParty.SkillType, element.Value);
                    listAllSkillParties.Add(item);
                    dictAllSkillParties.Add(item.Id, item);
                }
            }
            yield return null;
        }
        public void SavePlayerSetting()
        {
            // Player is saved only if one exists, but ObscuredPrefs is flushed either way so
            // values already set are written.
            if (Player.Instance != null)  Player.Instance.Save();
            ObscuredPrefs.Save();
        }

        IEnumerator InitializeData(string url)
        {
            WWW www = new WWW(url);
            while (!www.isDone)
            {
                yield return null;
            }

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("error");
            }
            else
            {
                Debug.LogError(www.text);
            }
        }
        #endregion


        #region  EDIT
        /// <summary>
        /// Sets the shared instance without loading anything, so dictionary accessors stay null
        /// until a read or Set method runs.
        /// </summary>
        public void InitStatic()
        {
            instance = this;
        }

        /// <summary>
        /// Rebuilds the NPC list and lookup synchronously with the same first-name-wins rule as
        /// ReadBaseNPC, with no coroutine or frame wait.
        /// </summary>
        public void SetListBaseNpc()
        {
            listBaseNpc = dataBaseNpc.NPC;
            dictBaseNPC = new Dictionary<string, BaseNpc>();
            for (int i = 0; i < listBaseNpc.Count; i++)
            {
                if (!dictBaseNPC.ContainsKey(listBaseNpc[i].Name)) dictBaseNPC.Add(listBaseNpc[i].Name, listBaseNpc[i]);
            }
        }

        /// <summary>
        /// Rebuilds the hero list and lookup synchronously with the same first-name-wins rule as
        /// ReadBaseHeroes.
        /// </summary>
        public void SetListBaseHeroes()
        {
            listBaseHero = dataBaseHeroes.Heroes;
            dictBaseHeroes = new Dictionary<string, BaseHero>();
            for (int i = 0; i < listBaseHero.Count; i++)
            {
                if (!dictBaseHeroes.ContainsKey(listBaseHero[i].Name)) dictBaseHeroes.Add(listBaseHero[i].Name, listBaseHero[i]);
            }
        }

        #endregion

    }
}
