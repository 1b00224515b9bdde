/*
 * Holds the game's sprites and looks them up by name through a dictionary built from the sprites
 * list. The dictionary is not filled on load, so ReadDictionaryAtlas must run before Gold, Gem or
 * any Get method other than GetSpriteFromList. The typed getters turn item types, hero names and
 * passives into sprite names. They all go through GetSprite, which throws on an unknown name.
 */
using System;
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Base;
using JALLEVIO.StickmanArcher.Info;
using JALLEVIO.StickmanArcher.Manager;
using Sirenix.OdinInspector;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Atlas
{
    public class DataAtlas:ScriptableObject
    {
        [SerializeField] private List<Sprite> mainSprites;

        [SerializeField] private List<Sprite> sprites;

        private Dictionary<string, Sprite> dictAtlas =new Dictionary<string, Sprite>();
        public Dictionary<string, Sprite> DictAtlas => dictAtlas;

        /// <summary>
        /// Gold and Gem index the dictionary directly, so they throw KeyNotFoundException before
        /// ReadDictionaryAtlas has run or when no sprite is named "gold" or "gem".
        /// </summary>
        public Sprite Gold
        {
            get
            {
                return  dictAtlas["gold"];
            }
        }

        public Sprite Gem{

            get{
                return dictAtlas["gem"];
            }
        }

        public Sprite GetSprite(string name)
        {
           if(!dictAtlas.ContainsKey(name)) throw new NotSupportedException("can't find in altas name: "+name);
           return dictAtlas[name];
        }

        /// <summary>
        /// Only the sprites list is indexed. Add throws if two sprites share a name, and the
        /// initial Clear lets the method be called again without duplicate-key errors.
        /// </summary>
        public void ReadDictionaryAtlas()
        {
            dictAtlas.Clear();
            for (int i = 0; i < sprites.Count; i++)
            {
                dictAtlas.Add(sprites[i].name, sprites[i]);
            }
        }

        public void ClearDictionaryAtlas()
        {
            dictAtlas.Clear();
        }

        public Sprite GetSripteItem(Constant.ItemType type)
        {
            Sprite sprite = null;

            // Only four item types have icons here; Boom_Character, Reward, Sunshine and any other
            // value throw NotSupportedException.
            switch (type)
            {
                case Constant.ItemType.PowerUp_Character:
                    sprite =GetSprite("item_power_up");
                    break;
                case Constant.ItemType.Buff_Hp_Party:
                    sprite = GetSprite("item_buff_heath");
                    break;
                case Constant.ItemType.Defense_Party:
                    sprite = GetSprite("item_defense");
                    break;
                case Constant.ItemType.Ice_Cold_Party:
                    sprite = GetSprite("item_ice_cold");
                    break;              
                default:
                    throw new NotSupportedException("not suported type: " + type);
            }
            return sprite;
        }
        
       
        public Sprite GetSpriteIconSkillHero(HeroInfo heroInfo)
        {
            // Example: a hero named "batman" resolves to the sprite "skill_batman".
            string nameSprite = "skill_"+heroInfo.Name;
            return GetSprite(nameSprite);
        }

        public Sprite GetSpriteIconSkillHero(string name)
        {
            string nameSprite = "skill_" + name;
            return GetSprite(nameSprite);
        }

        public Sprite GetSpritePassive(Constant.PassiveEnum passiveEnum)
        {
            string nameSprite = string.Empty;
            
            switch (passiveEnum)
            {
                case Constant.PassiveEnum.Increase_Mana_Regen:
                case Constant.PassiveEnum.Ice_Cold_Target_Follow_Percent:
                case Constant.PassiveEnum.Increase_Mana_Regen_Follow_HeadShot:
                case Constant.PassiveEnum.Increase_Heath:
                case Constant.PassiveEnum.Increase_Mana_After_Receive_Damage:
                case Constant.PassiveEnum.Increase_Attack_When_Heath_Below_Percent:
                case Constant.PassiveEnum.Buff_HP_Second:
                case Constant.PassiveEnum.Increase_Heath_After_Head_Shot:
                    // The enum member's name becomes the suffix, so Buff_HP_Second gives
                    // "passive_Buff_HP_Second", and renaming a member needs a matching sprite
                    // rename.
                    nameSprite = "passive_"+passiveEnum;
                    break;
                default:
                    throw new NotSupportedException("not supported type " +passiveEnum);
            }

            return GetSprite(nameSprite);
        }

        public Sprite GetSpriteFromList(string name)
        {
            // Linear search of the sprites list that works without the dictionary and returns
            // null, not an exception, when nothing matches.
            var sprite = sprites.Find(i => i.name == name);

            return sprite;
        }
    }
}
