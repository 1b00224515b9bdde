/*
 * The player's progress: the heroes owned, the party's hero IDs, the hero under control, the
 * highest wave reached and the language. Init creates the single instance and reads back what
 * Save wrote to ObscuredPrefs under Constant's PREF_ keys; the language has no key, so it starts
 * as English on every run.
 */
using System;
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Info;
using JALLEVIO.StickmanArcher.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class Player
    {
        private List<HeroInfo> listHeroInfo;
        private List<string> partyHeroes;
        private string heroController;
        private int hightestWave;
        private LanguageDialog.ItemLanguage.LanguageType language = LanguageDialog.ItemLanguage.LanguageType.English;

        static Player instance;

        public static Player Instance
        {
            get { return instance; }
        }

        public List<HeroInfo> ListHeroInfo { get { return listHeroInfo; } set { listHeroInfo = value; } }

        public List<string> PartyHeroes { get { return partyHeroes; } set { partyHeroes = value; } }

        public string HeroController { get { return heroController; } set { heroController = value; } }

        public int HightestWave { get { return hightestWave; } set { hightestWave = value; } }

        public LanguageDialog.ItemLanguage.LanguageType Language { get { return language; } set { language = value; } }

        /// <summary>
        /// Lists and values never saved start empty: no heroes, no party, no controlled hero and
        /// wave 0.
        /// </summary>
        public static void Init()
        {
            instance = new Player
            {
                listHeroInfo = ReadList<HeroInfo>(Constant.PREF_LIST_HERO_INFO),
                partyHeroes = ReadList<string>(Constant.PREF_PARTY_PLAYER),
                heroController = ObscuredPrefs.GetString(Constant.PREF_HERO_CONTROLLER),
                hightestWave = ObscuredPrefs.GetInt(Constant.PREF_PLAYER_CURRENT_WAVE)
            };
        }

        /// <summary>
        /// Sets the values in ObscuredPrefs; they reach the disk when the prefs are saved.
        /// </summary>
        public void Save()
        {
            ObscuredPrefs.SetString(Constant.PREF_LIST_HERO_INFO, JsonUtility.ToJson(new SavedList<HeroInfo> { items = listHeroInfo }));
            ObscuredPrefs.SetString(Constant.PREF_PARTY_PLAYER, JsonUtility.ToJson(new SavedList<string> { items = partyHeroes }));
            ObscuredPrefs.SetString(Constant.PREF_HERO_CONTROLLER, heroController);
            ObscuredPrefs.SetInt(Constant.PREF_PLAYER_CURRENT_WAVE, hightestWave);
        }

        static List<T> ReadList<T>(string key)
        {
            if (!ObscuredPrefs.HasKey(key)) return new List<T>();
            return JsonUtility.FromJson<SavedList<T>>(ObscuredPrefs.GetString(key)).items;
        }

        /// <summary>
        /// JsonUtility writes objects only, so each list is saved inside one.
        /// </summary>
        [Serializable]
        class SavedList<T>
        {
            public List<T> items;
        }
    }
}
