/*
 * Turns battle events into numbers: damage and mana regained from the body part a hit lands on,
 * the sunshine item's damage, random gold and gem rewards by wave and for boss kills, and the gem
 * payout when a battle ends. Every method is static and keeps no state. The wave-based ones read
 * BattleManager.Instance at the moment of the call, so the result depends on when a caller asks.
 * Random ranges pass max + 1 because UnityEngine.Random.Range excludes the upper bound for ints.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.Model.Character;

namespace JALLEVIO.StickmanArcher.Data
{
    public class Formula
    {
        public Formula()
        {

        }

        #region Damage

        /// <summary>
        /// Scales the attack by hit zone: head doubles it, body keeps it, Different halves it, and
        /// any other zone falls back to full damage; an attack of 30 gives 60, 30 or 15.
        /// </summary>
        public static float CalculateDamageAttackToCharacter(float damageAttack,
            AttackBodyCollider.TypeBody body)
        {
            float damage = 0;
            switch (body)
            {
                case AttackBodyCollider.TypeBody.Head:
                    damage = damageAttack * 2;
                    break;
                case AttackBodyCollider.TypeBody.Body:
                    damage = damageAttack;
                    break;
                case AttackBodyCollider.TypeBody.Different:
                    damage = damageAttack / 2;
                    break;
                default:
                    damage = damageAttack;
                    break;
            }
            return damage;
        }

        /// <summary>
        /// Head gives 25, body 10 and Different 5; unlike the damage method, any other zone throws
        /// NotSupportedException instead of falling back.
        /// </summary>
        public static float CalculateManaRegen(AttackBodyCollider.TypeBody type)
        {
            float manaRegen = 0;
            switch (type)
            {
                case AttackBodyCollider.TypeBody.Head:
                    manaRegen = 25;
                    break;
                case AttackBodyCollider.TypeBody.Body:
                    manaRegen = 10;
                    break;
                case AttackBodyCollider.TypeBody.Different:
                    manaRegen = 5;
                    break;
                default:
                    throw new NotSupportedException("not supported type: " + type);
            }
            return manaRegen;
        }

        #endregion

        /// <summary>
        /// Grows by half a point per wave from a base of 12, so wave 10 gives 10 + (2 + 5) = 17,
        /// and is capped at 500, first reached at wave 976.
        /// </summary>
        public static float CalculateDamageItemSunshine()
        {
            float damge = 10 + (2 + BattleManager.Instance.CurrentWave * 0.5f) * 1;
            if (damge >= 500)
            {
                damge = 500;
            }
            return damge;
        }

        /// <summary>
        /// Integer division raises both bounds by 250 for every ten full waves; wave 25 adds 500,
        /// for 900 to 1250 inclusive.
        /// </summary>
        public static int CalculateGoldReceiveSpecial(int wave)
        {
            int bonusPerTenWave = 250 * (wave / 10);
            int minGold = 400 + bonusPerTenWave;
            int maxGold = 750 + bonusPerTenWave;
            return UnityEngine.Random.Range(minGold, maxGold + 1);
        }

        /// <summary>
        /// Each of the eight amounts has the same chance; Range(0, Count) yields an index from 0 to
        /// 7.
        /// </summary>
        public static int CalculateGemReceiveSpeical(int wave)
        {
            List<int> list = new List<int>
            {
                40, 50, 60, 70, 80, 90, 100, 150
            };
            var rand = UnityEngine.Random.Range(0, list.Count);
            return list[rand];
        }

        /// <summary>
        /// Same shape with smaller numbers: wave 9 yields 100 to 250, and wave 10 yields 250 to
        /// 400.
        /// </summary>
        public static int CalculateGoldReceiveNormal(int wave)
        {
            int bonusPerTenWave = 150 * (wave / 10);
            int minGold = 100 + bonusPerTenWave;
            int maxGold = 250 + bonusPerTenWave;
            return UnityEngine.Random.Range(minGold, maxGold + 1);
        }

        public static int CalculateGoldBounsKillBoss()
        {
            // At wave 25 both bounds gain 400, giving 1100 to 1500 inclusive.
            int min = 700 + 200 * (BattleManager.Instance.CurrentWave / 10);
            int max = 1100 + 200 * (BattleManager.Instance.CurrentWave / 10);
            int gold = UnityEngine.Random.Range(min, max + 1);
            return gold;
        }

        public static int CalculateGemBounsKillBoss()
        {
            // At wave 25 both bounds gain 10, giving 20 to 30 gems inclusive.
            int min = 10 + 5 * (BattleManager.Instance.CurrentWave / 10);
            int max = 20 + 5 * (BattleManager.Instance.CurrentWave / 10);
            int gem = UnityEngine.Random.Range(min, max + 1);
            return gem;
        }

        /// <summary>
        /// Adds gemNewWaves, a per-wave rate for each wave past the recorded highest, to
        /// gemReplayedWaves, a fraction of a gem for each replayed wave below that highest. If
        /// HightestWave already equals finalWave, gemNewWaves is zero.
        /// </summary>
        public static int CalculateGemEndBattle()
        {
            int startWave = BattleManager.Instance.CachedPlayerWave;
            int finalWave = BattleManager.Instance.CurrentWave;
            int highestWave = Player.Instance.HightestWave;
            int gemNewWaves = 0;
            int gemReplayedWaves = 0;
            if (finalWave > highestWave)
            {
                int distanceWillPass = finalWave - highestWave;
                int gemBonus = 0;
                if (finalWave <= 10)
                {
                    gemBonus = 2;
                }
                else if (finalWave <= 20)
                {
                    gemBonus = 3;
                }
                else if (finalWave <= 30)
                {
                    gemBonus = 3;
                }
                else if (finalWave <= 40)
                {
                    gemBonus = 5;
                }
                else if (finalWave <= 50)
                {
                    gemBonus = 6;
                }
                else if (finalWave <= 70)
                {
                    gemBonus = 8;
                }
                else if (finalWave <= 90)
                {
                    gemBonus = 10;
                }
                else
                {
                    gemBonus = 10;
                }
                // Highest 12 and final 15 give 3 new waves at the 11-to-20 rate of 3, so
                // gemNewWaves = 9.
                gemNewWaves = gemBonus * distanceWillPass;
            }

            int totalWaveWillAdd = 0;
            float ratioConvertFromWave = 0;

            // With start 8, final 15 and highest 12, this counts waves 8 to 11, four in all; the
            // loop does not run if startWave exceeds finalWave.
            for (int i = startWave; i <= finalWave; i++)
            {
                if (i < highestWave)
                {
                    totalWaveWillAdd++;
                }
            }

            if (finalWave <= 10)
            {
                ratioConvertFromWave = 0.25f;
            }
            else if (finalWave <= 20)
            {
                ratioConvertFromWave = 0.5f;
            }
            else if (finalWave <= 30)
            {
                ratioConvertFromWave = 0.5f;
            }
            else if (finalWave <= 40)
            {
                ratioConvertFromWave = 0.5f;
            }
            else if (finalWave <= 50)
            {
                ratioConvertFromWave = 1.0f;
            }
            else if (finalWave <= 70)
            {
                ratioConvertFromWave = 1.0f;
            }
            else if (finalWave <= 90)
            {
                ratioConvertFromWave = 1.0f;
            }
            else
            {
                ratioConvertFromWave = 1.0f;
            }
            // The cast truncates: 0.5 × 4 gives 2, for a total of 11, while 0.25 × 3 in the first
            // bracket gives 0.
            gemReplayedWaves = (int)(ratioConvertFromWave * totalWaveWillAdd);

            return gemNewWaves + gemReplayedWaves;
        }
    }
}
