/*
 * Describes one level layout as editable data: a list of monster entries (BucMonster) and, when
 * enabled, a list of obstacles (VatCan). Each entry records how its position is chosen, whether it
 * moves, its first direction, its speed and its movement limits. Odin Inspector attributes drive
 * the editor: they group fields into foldouts and boxes, and they hide or show fields based on
 * other fields. A fixed entry hides its movement settings, and a Custom position reveals its
 * coordinates. Each class implements ICloneable with MemberwiseClone, so copied entries are
 * independent, but a cloned MapItem shares its lists with the source.
 */
using System;
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Manager;
using Sirenix.OdinInspector;
using UnityEngine;
using static JALLEVIO.StickmanArcher.Data.Map.MapItem;
using Random = UnityEngine.Random;




namespace JALLEVIO.StickmanArcher.Data.Map
{
    [Serializable]
    public class MapItem:ICloneable
    {
        [System.Serializable]
        public class BucMonster:ICloneable
        {
            /// <summary>
            /// Every field sits in the foldout named by this key, and the BoxGroup paths begin with
            /// the same text so that the Config and Value boxes nest inside it; change both
            /// together.
            /// </summary>
            private const string name_group = "Items Buc";
            #region Config
            /// <summary>
            /// ValidateInput runs CheckStringEmpty and shows an error when this is empty, and
            /// ValueDropdown offers the names built by GetBaseNameNPC.
            /// </summary>
            [SerializeField]
            [BoxGroup("Items Buc/Config")]
            [ValidateInput("CheckStringEmpty", null, InfoMessageType.Error)]
            [ValueDropdown("GetBaseNameNPC")]
            [FoldoutGroup(name_group)]
            private string base_npc;
            
            [FoldoutGroup(name_group)]
            [SerializeField]
            [BoxGroup("Items Buc/Config")]
            [LabelText("Ground Type")]
            private Constant.GroundNPC groundNpc;

            [BoxGroup("Items Buc/Config")]
            [FoldoutGroup(name_group)]
            [SerializeField]
            private Constant.AiType aiType;

            /// <summary>
            /// Hidden in the editor while bucCoDinh is set.
            /// </summary>
            [FoldoutGroup(name_group)]
            [SerializeField]
            [HideIf("bucCoDinh",true)]
            [BoxGroup("Items Buc/Config")]
            private StartDiChuyen diChuyenLanDau;

            /// <summary>
            /// When true, the editor hides this monster's speed, first direction, movement mode and
            /// distance fields.
            /// </summary>
            [SerializeField]
            [FoldoutGroup(name_group)]
            [BoxGroup("Items Buc/Config")]
            private bool bucCoDinh = false;
           
            /// <summary>
            /// Random or Custom; only Custom reveals custom_position.
            /// </summary>
            [BoxGroup("Items Buc/Config")]
            [FoldoutGroup(name_group)]
            [SerializeField]
            private EnumPositionBuc positionBuc;
            #endregion //Config

            #region Value
            [BoxGroup("Items Buc/Value")]
            [FoldoutGroup(name_group)]
            [SerializeField]
            [HideIf("bucCoDinh",true)]
            private float speed = 0;
            /// <summary>
            /// Chooses which pair of limits is shown: Axis_Y shows distanceTop and distanceBottom,
            /// Axis_X shows distanceLeft and distanceRight, and None shows neither.
            /// </summary>
            [FoldoutGroup(name_group)]
            [SerializeField]
            [BoxGroup("Items Buc/Config")]
            [HideIf("bucCoDinh",true)]
            private CustomLengthMove customLengthMove;
           
            [SerializeField]
            [BoxGroup("Items Buc/Value")]
            [FoldoutGroup(name_group)]
            [ShowIf("customLengthMove", CustomLengthMove.Axis_Y, true)]
            [HideIf("bucCoDinh",true)]
            private float distanceTop;
            
            [ShowIf("customLengthMove", CustomLengthMove.Axis_Y, true)]
            [FoldoutGroup(name_group)]
            [HideIf("bucCoDinh",true)]
            [SerializeField]
            [BoxGroup("Items Buc/Value")]
            private float distanceBottom;
            
            [ShowIf("customLengthMove", CustomLengthMove.Axis_X, true)]
            [FoldoutGroup(name_group)]
            [HideIf("bucCoDinh",true)]
            [SerializeField]
            [BoxGroup("Items Buc/Value")]
            private float distanceLeft;
            
            [SerializeField]
            [BoxGroup("Items Buc/Value")]
            [HideIf("bucCoDinh",true)]
            [ShowIf("customLengthMove", CustomLengthMove.Axis_X, true)]
            [FoldoutGroup(name_group)]
            private float distanceRight;
            
            /// <summary>
            /// MinValue keeps the inspector value at 1 or higher, and new entries start at level 1.
            /// </summary>
            [MinValue(1)]
            [LabelText("Level NPC")]
            [BoxGroup("Items Buc/Config")]
            [FoldoutGroup(name_group)]
            [SerializeField]
            private int current_level = 1;
            
            /// <summary>
            /// Shown only in Custom mode; it starts at the origin.
            /// </summary>
            [BoxGroup("Items Buc/Value")]
            [FoldoutGroup(name_group)]
            [ShowIf("positionBuc",EnumPositionBuc.Custom,true)]
            [SerializeField]
            private Vector2 custom_position = Vector2.zero;
            #endregion //Value

            public Constant.GroundNPC GroundNpc
            {
                get { return groundNpc; }
                set { groundNpc = value; }
            }
            public string BaseNPC
            {
                get { return base_npc; }
                set { base_npc = value; }
            }
            public float DistanceBottom
            {
                get { return distanceBottom; }
                set { distanceBottom = value; }
            }
            public float DistanceTop
            {
                get { return distanceTop; }
                set { distanceTop = value; }
            }
            public int CurrentLevel
            {
                get { return current_level; }
                set { current_level = value; }
            }
            public StartDiChuyen DiChuyenLanDau
            {
                get { return diChuyenLanDau; }
                set { diChuyenLanDau = value; }
            }

            public bool BucCodinh
            {
                get { return bucCoDinh; }
                set { bucCoDinh = value; }
            }

            public EnumPositionBuc PositionBuc
            {
                get { return positionBuc; }
                set { positionBuc = value; }
            }

            public Vector2 CustomPosition
            {
                get { return custom_position; }
                set { custom_position = value; }
            }

            public float Speed
            {
                get { return speed; }
                set { speed = value; }
            }
            
            public  CustomLengthMove CustomLengthMove
            {
                get { return customLengthMove; }
                set { customLengthMove = value; }
            }

            public float DistanceLeft
            {
                get { return distanceLeft; }
                set { distanceLeft = value; }
            }

            public float DistanceRight
            {
                get { return distanceRight; }
                set { distanceRight = value; }
            }

            public Constant.AiType AiType
            {
                get { return aiType; }
                set { aiType = value; }
            }

            /// <summary>
            /// All fields are value types or strings, so the shallow copy is a separate monster
            /// whose edits do not touch the source.
            /// </summary>
            public object Clone()
            {
                return MemberwiseClone();
            }
            
            #region Methods
            /// <summary>
            /// Static source for the base_npc dropdown: one standalone name, then families of names
            /// with numeric suffixes from 1, five each for three families and three each for two
            /// more, 22 entries in all.
            /// </summary>
            static List<string> GetBaseNameNPC()
            {
                List<string> items = new List<string>();
                items.Add("hades");
                for (int i = 1; i <= 5; i++)
                {
                    string name = "green_arrow_"+i;
                    items.Add(name);
                }
                for (int i = 1; i <= 5; i++)
                {
                    string name = "harley_quinn_"+i;
                    items.Add(name);
                }
                for (int i = 1; i <= 5; i++)
                {
                    string name = "batman_"+i;
                    items.Add(name);
                }
                for (int i = 1; i <= 3; i++)
                {
                    string name = "chitauri_thuong_"+i;
                    items.Add(name);
                }
                for (int i = 1; i <= 3; i++)
                {
                    string name = "chitauri_sung_"+i;
                    items.Add(name);
                }
                return items;
            }

            /// <summary>
            /// Validator for base_npc: it returns true to pass, so a null or empty name fails.
            /// </summary>
            bool CheckStringEmpty(string value)
            {
                return !string.IsNullOrEmpty(value);
            }
            #endregion//Methods
        }
        [System.Serializable]
        public class VatCan:ICloneable
        {
            private const string name_group = "Item Vat Can";
           
            [LabelText("Type Vat Can")]
            [FoldoutGroup(name_group)]
            [BoxGroup("Item Vat Can/Config")]
            [SerializeField]
            private TypeVatCan typeVatCan;

            [FoldoutGroup(name_group)]
            [SerializeField]
            [LabelText("State Vat Can")]
            [BoxGroup("Item Vat Can/Config")]
            private StateVatCan stateVatCan;
            public enum StateVatCan
            {
                Xoay,
                DungIm,
            }

            public enum TypeVatCan
            {
                A,
                B,
            }

            [SerializeField]
            [BoxGroup("Item Vat Can/Config")]
            [FoldoutGroup(name_group)]
            private bool vatcan_codinh = false;
            [SerializeField]
            [BoxGroup("Item Vat Can/Value")]
            [FoldoutGroup(name_group)]
            [HideIf("vatcan_codinh",true)]
            private float speed = 0;
            
            /// <summary>
            /// Unlike the monster's three-way CustomLengthMove, this is a plain flag; when true it
            /// shows distanceTop and distanceBottom, the only limits an obstacle has.
            /// </summary>
            [SerializeField]
            [BoxGroup("Item Vat Can/Config")]
            [FoldoutGroup(name_group)]
            [HideIf("vatcan_codinh",true)]
            private bool customLengthMove;
            [ShowIf("customLengthMove", true)]
            [FoldoutGroup(name_group)]
            [SerializeField]
            [BoxGroup("Item Vat Can/Value")]
            private float distanceTop;
            [SerializeField]
            [ShowIf("customLengthMove", true)]
            [BoxGroup("Item Vat Can/Value")]
            [FoldoutGroup(name_group)]
            private float distanceBottom;
            
            /// <summary>
            /// Uses the same EnumPositionBuc as monsters; Custom reveals custom_position.
            /// </summary>
            [BoxGroup("Item Vat Can/Config")]
            [SerializeField]
            private EnumPositionBuc positionVatCan;
            
            [SerializeField]
            [BoxGroup("Item Vat Can/Config")]
            [FoldoutGroup(name_group)]
            [HideIf("vatcan_codinh",true)]
            private StartDiChuyen diChuyenLanDau;

            [FoldoutGroup(name_group)]
            [BoxGroup("Item Vat Can/Value")]
            [SerializeField]
            [ShowIf("positionVatCan",EnumPositionBuc.Custom,true)]
            private Vector2 custom_position = Vector2.zero;
            
            public StartDiChuyen DiChuyenLanDau
            {
                get { return diChuyenLanDau; }
                set { diChuyenLanDau = value; }
            }

            public StateVatCan State_VatCan
            {
                get { return stateVatCan; }
                set { stateVatCan = value; }
            }
            public TypeVatCan Type_VatCan
            {
                get { return typeVatCan; }
                set { typeVatCan = value; }
            }

            public bool VatCanCoDinh
            {
                get { return vatcan_codinh; }
                set { vatcan_codinh = value; }
            }

            public float Speed
            {
                get { return speed; }
                set { speed = value; }
            }

            public bool CustomLengthMove
            {
                get { return customLengthMove; }
                set { customLengthMove = value; }
            }

            public float DistanceBottom
            {
                get { return distanceBottom; }
                set { distanceBottom = value; }
            }

            public float DistanceTop
            {
                get { return distanceTop; }
                set { distanceTop = value; }
            }

            public EnumPositionBuc PositionVatCan
            {
                get { return positionVatCan; }
                set { positionVatCan = value; }
            }

            public Vector2 Custom_Position
            {
                get { return custom_position; }
                set { custom_position = value; }
            }

            /// <summary>
            /// Every field is a value type, so the copy is fully separate from the source.
            /// </summary>
            public object Clone()
            {
                return MemberwiseClone();
            }
        }
        /// <summary>
        /// Starting-direction choice shared by monsters and obstacles.
        /// </summary>
        public enum StartDiChuyen
        {
            Random,
            Tren,
            Duoi,
            Trai,
            Phai,
        }
        public enum AxisBuc
        {
            Behind,
            Middle,
            Front,
        }

        /// <summary>
        /// Shared by monsters and obstacles; Custom is the only value that shows a custom position
        /// field.
        /// </summary>
        public enum EnumPositionBuc
        {
            Random,
            Custom,
        }

        /// <summary>
        /// Chooses which movement-limit fields a monster shows in the editor.
        /// </summary>
        public enum CustomLengthMove
        {
            None,
            Axis_X,
            Axis_Y,
        }
        #region Property
        [SerializeField]
        [FoldoutGroup("Map Config")]
        private List<BucMonster> listBuc;
        /// <summary>
        /// Only controls whether the obstacle list appears in the editor; the list stays serialized
        /// either way, so setting HasVatCan false does not empty Vat_Can.
        /// </summary>
        [SerializeField]
        [FoldoutGroup("Map Config")]
        private bool hasVatCan = false;
        [ShowIf("hasVatCan",true)]
        [SerializeField]
        [FoldoutGroup("Map Config")]
        private List<VatCan> vatcan;


        public bool HasVatCan
        {
            get { return hasVatCan; }
            set { hasVatCan = value; }
        }

        /// <summary>
        /// Returns or replaces the list reference itself, not a copy.
        /// </summary>
        public List<BucMonster> ListBuc
        {
            get { return listBuc; }
            set { listBuc = value; }
        }

        public List<VatCan> Vat_Can
        {
            get { return vatcan; }
            set { vatcan = value; }
        }

        #endregion



        /// <summary>
        /// Shallow copy: the clone holds the same listBuc and vatcan list objects, so adding,
        /// removing or editing entries through either MapItem affects both; separating them means
        /// copying each list and its entries as well.
        /// </summary>
        public object Clone()
        {
            return  MemberwiseClone();
        }
    }
}
