/*
 * Game-wide enums and constants gathered in one struct that serves only as a container. It defines
 * item, AI, NPC, passive and party-skill kinds, prices and gold rewards, and save keys. It also
 * holds tag, layer and scene names, screen distances, party slot positions and wave checkpoints.
 * Nothing here runs logic; other code reads these values by name.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Info;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public struct Constant
    {
        public enum ItemTargetType
        {
            None,
            Character,
            Party
        }
        
        public enum MidleStoneType
        {
            None,
            Wood_1,
            Wood_2,
            Wood_3
        }

        public enum GroundNPC
        {
            NPC,
            Boss
        }
        
        public enum AiType
        {
            Type_1,
            Type_2,
            Type_3,
            Type_4,
            Type_5
        }

        /// <summary>
        /// The values are set by hand and are not consecutive; Unity stores enum fields as their
        /// integer, so changing a number changes what existing assets load as.
        /// </summary>
        public enum NpcType
        {
            A=0,
            Boss=1,
            B=2,
            C=4,
            D=16,
            E=65536
        }

        /// <summary>
        /// Icon lookup in DataAtlas covers only the first four members; the explicit numbers follow
        /// the same storage rule as NpcType.
        /// </summary>
        public enum ItemType
        {
             PowerUp_Character = 0,
             Buff_Hp_Party = 1,
             Defense_Party = 2,
             Ice_Cold_Party = 4,
             Boom_Character = 8,
             Reward = 16,
             Sunshine=32
        }

        /// <summary>
        /// Prices and rewards are plain integers; the gold rewards per kill rise from 25 for A to
        /// 165 for E.
        /// </summary>
        public const int GOLD_BUY_HERO = 1000;

        public const int MAX_LEVEL_UPGRADE_HERO = 50;

        public const int GEM_BUY_HERO = 100;
        
        public const float TIME_VALUE_USE_ITEM_ICE_COLD = 5f;

        public const float TIME_VALUE_USE_ITEM_SHIELD = 5f;
        
        public const int GEM_BUY_SLOT_IN_INVENTORY = 50;
        
        /// <summary>
        /// Buying inventory space costs 50 gems and adds 5 slots per purchase, so two purchases
        /// cost 100 gems for 10 slots.
        /// </summary>
        public const int COUNT_SLOT_INVENTORY_ADDED_WHEN_BUY = 5;
        
        public const int GEM_RATE = 100;
        
        public const int GOLD_KILL_MONSTER_A = 25;

        public const int GOLD_KILL_MONSTER_B = 35;

        public const int GOLD_KILL_MONSTER_C = 60;

        public const int GOLD_KILL_MONSTER_D = 100;

        public const int GOLD_KILL_MONSTER_E = 165;

        public const int WAVE_TUTORIAL_RECEIVE_ITEM = 10;

        /// <summary>
        /// Increase_Heath_After_Head_Shot is pinned to 8, so the values run 0 to 6 and then 8;
        /// DataAtlas builds passive sprite names from member names, not numbers.
        /// </summary>
        public enum PassiveEnum
        {
            /// <summary>
            /// increase mana regen
            /// </summary>
            Increase_Mana_Regen,

            /// <summary>
            /// ice code target follow percent
            /// </summary>
            Ice_Cold_Target_Follow_Percent,

            /// <summary>
            /// nhan them mana regen theo ti le headshot
            /// </summary>
            Increase_Mana_Regen_Follow_HeadShot,

            /// <summary>
            /// tang hp cho party
            /// </summary>
            Increase_Heath,

            ///<summary>
            /// tang them mana khi mat mana
            /// </summary>
            Increase_Mana_After_Receive_Damage,
             
            /// <summary>
            /// tang damage khi hp mat theo %
            /// </summary>
            Increase_Attack_When_Heath_Below_Percent,

            /// <summary>
            /// tăng máu trong 1s
            /// </summary>
            Buff_HP_Second,

            /// <summary>
            /// tạo máu theo % damage head shout
            /// </summary>
            Increase_Heath_After_Head_Shot = 8
        }
        
        /// <summary>
        /// Rain_Arrows takes the next value after None, which is 1.
        /// </summary>
        public enum SkillParty
        {
            None=0,
            Rain_Arrows
        }
        
        /// <summary>
        /// These are save keys; changing any string leaves data saved under the old key unread.
        /// </summary>
        public const string PREF_COUNT_SHOW_ADS_FULL_GAMEOVER = "count_show_ads_full_gameover";
        
        public const string PREF_COUNT_SHOW_ADS_FULL_BATTLE_SETTING = "count_show_ads_full_battlesetting";

        public const string PREF_LIST_HERO_INFO = "pref_list_hero_info";
        
        public const string PREF_LIST_ITEM_INFO = "pref_list_item_info";

        public const string PREF_PARTY_PLAYER = "pref_party_player";
        
        public const string PREF_HERO_CONTROLLER = "pref_hero_controller";
        
        public const string PREF_PLAYER_GOLD = "pref_player_gold";
        
        public const string PREF_PLAYER_GEM = "pref_player_gem";

        public const string PREF_PLAYER_CURRENT_WAVE = "pref_player_current_wave";

        public const string PREF_PLAYER_SLOT_HERO="pref_player_slot_hero";

        /// <summary>
        /// Layer, tag and scene names are plain strings, so a mistyped value still compiles.
        /// </summary>
        public const string LAYER_LEFT_SIDE = "left_side";
        
        public const string LAYER_RIGHT_SIDE = "right_side";
        
        public const string LAYER_ITEMS="items";
                
        public const string UPGRADE_HERO_VIEW = "upgrade_view";
        
        public const string BUY_HERO_VIEW = "buy_view";
        
        public const string CATEGORY_ELEMENT = "StickMan Archer";
        
        public const string GAMEOVER_DIALOG = "Game Over Dialog";
        
        public const string WINNER_DIALOG = "Winner Dialog";

        public const string LAYER_UI_DIALOG = "UIDialogs";

        public const string UI_SCENE = "UI";

        public const string BATTLE_SCENE = "Battle";

        public const string GAME_START_SCENE = "GameStart";
        
        /// <summary>
        /// The party distances step by 4 from back to front: 2.8, 6.8, 10.8.
        /// </summary>
        public const float BEHIND_PARTY_DISTANCE_SCREEN = 2.8f;
        
        public const float MIDLE_PARTY_DISTANCE_SCREEN = 6.8f;
        
        public const float FRONT_PARTY_DISTANCE_SCREEN = 10.8f;
        
        public const float DISTANCE_TOP_SCREEN = 5f;
        
        public const float DISTANCE_BOTTOM_SCREEN  = 2f;
        
        /// <summary>
        /// The ground speeds are not ordered by depth: the middle layer is slowest at 0.5 and the
        /// behind layer is fastest at 2.
        /// </summary>
        public const float SPEED_MOVE_GROUND_BEHIND = 2f;
        
        public const float SPEED_MOVE_GROUND_MIDLE = 0.5f;
        
        public const float SPEED_MOVE_GROUND_FRONT = 1.5f;
        
        public const string GROUND_OBJECT_TAG = "Ground";

        public const string PROJECTILE_OBJECT_TAG = "Projectile";
        
        public const string EXPLODER_TAG ="Exploder2D";
        
        public const string CHARACTER_HEAD_TAG = "Character_head";
        
        public const string CHARACTER_BODY_TAG = "Character_body";
        
        public const string CHARACTER_DIFFERENT_TAG = "Character_different";
        
        public const string ITEMS_TAG = "Items";
        
        public const string EFFECT_DEFENSE_TAG = "Defense";

        public const string OBSTACE_TAG = "Obstace";

        public const string PROJECTILE_SUNSHINE_TAG = "projectile_sunshine";

        /// <summary>
        /// Nine slots in three rows of three: x is -2.5, -7 or -10.97 and y is 5.7, 12.1 or 18.3,
        /// so the index is row * 3 + column, and index 4 gives (-7, 12.1). The list is static and
        /// not readonly, so every reader shares one mutable instance.
        /// </summary>
        public static List<Vector2> POSITION_SLOT_PARTY = new List<Vector2>()
        {
            new Vector2(-2.5f,5.7f),
            new Vector2(-7f,5.7f),
            new Vector2(-10.97f,5.7f),
                        
            new Vector2(-2.5f,12.1f),
            new Vector2(-7f,12.1f),
            new Vector2(-10.97f,12.1f),
                        
            new Vector2(-2.5f,18.3f),
            new Vector2(-7f,18.3f),
            new Vector2(-10.97f,18.3f)
        };

        /// <summary>
        /// Ten ascending wave checkpoints, 10 apart from 11 to 61, then 5 apart up to 81.
        /// </summary>
        public static List<int> LIST_CHECK_POINT = new List<int>()
        {
            11,
            21,
            31,
            41,
            51,
            61,
            66,
            71,
            76,
            81
        };

        /// <summary>
        /// Three hero base names, also static and mutable like the lists above.
        /// </summary>
        public static List<string> BaseNameHero = new List<string>
        {
            "green_arrow",
            "harley_quinn",
            "batman"
        };
    }
}
