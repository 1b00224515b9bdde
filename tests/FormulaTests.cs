/*
 * Checks the Formula calculations for damage, mana, gold and gems. The helper Battle creates a
 * BattleManager with the wave fields set, and Formula methods that take no wave argument read the
 * wave from it. Random rewards are sampled 400 times, and the tests check either the range of the
 * results or the exact set of values that appeared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Manager;
using JALLEVIO.StickmanArcher.Model.Character;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FormulaTests : Host
    {
        /// <summary>
        /// Formula methods that take no wave argument read CurrentWave and CachedPlayerWave from
        /// the BattleManager created here.
        /// </summary>
        static BattleManager Battle(int wave, int cachedPlayerWave = 0)
        {
            var battle = new GameObject("battle").AddComponent<BattleManager>();
            battle.CurrentWave = wave;
            battle.CachedPlayerWave = cachedPlayerWave;
            return battle;
        }

        static List<int> Draw(Func<int> draw)
        {
            // 400 draws make it very likely that every allowed value turns up, which the
            // distinct-value checks rely on.
            return Enumerable.Range(0, 400).Select(_ => draw()).ToList();
        }

        [Fact]
        public void HitsScaleDamageAndManaByBodyPart()
        {
            // A head hit doubles the damage (30 gives 60), a body hit keeps it and any other part
            // halves it, and an unknown part falls back to the base 30.
            Assert.Equal(60, Formula.CalculateDamageAttackToCharacter(30, AttackBodyCollider.TypeBody.Head));
            Assert.Equal(30, Formula.CalculateDamageAttackToCharacter(30, AttackBodyCollider.TypeBody.Body));
            Assert.Equal(15, Formula.CalculateDamageAttackToCharacter(30, AttackBodyCollider.TypeBody.Different));
            Assert.Equal(30, Formula.CalculateDamageAttackToCharacter(30, (AttackBodyCollider.TypeBody)9));
            Assert.Equal(25, Formula.CalculateManaRegen(AttackBodyCollider.TypeBody.Head));
            Assert.Equal(10, Formula.CalculateManaRegen(AttackBodyCollider.TypeBody.Body));
            Assert.Equal(5, Formula.CalculateManaRegen(AttackBodyCollider.TypeBody.Different));
            // Unlike damage, mana regen has no fallback and throws for an unknown body part.
            Assert.Throws<NotSupportedException>(() => Formula.CalculateManaRegen((AttackBodyCollider.TypeBody)9));
        }

        [Fact]
        public void SunshineDamageGrowsWithTheWaveUpTo500()
        {
            var battle = Battle(10);
            // Wave 10 gives 17, and at wave 2000 the result is capped at 500.
            Assert.Equal(17, Formula.CalculateDamageItemSunshine());
            battle.CurrentWave = 2000;
            Assert.Equal(500, Formula.CalculateDamageItemSunshine());
        }

        [Fact]
        public void GoldAndGemRewardsStayInTheirWaveRanges()
        {
            // Normal gold moves to a higher band between wave 9 (100 to 250) and wave 10 (250 to
            // 400).
            Assert.All(Draw(() => Formula.CalculateGoldReceiveSpecial(25)), g => Assert.InRange(g, 900, 1250));
            Assert.All(Draw(() => Formula.CalculateGoldReceiveNormal(9)), g => Assert.InRange(g, 100, 250));
            Assert.All(Draw(() => Formula.CalculateGoldReceiveNormal(10)), g => Assert.InRange(g, 250, 400));
            // At wave 1 the special gem reward takes exactly these eight values.
            Assert.Equal(new[] { 40, 50, 60, 70, 80, 90, 100, 150 }, Draw(() => Formula.CalculateGemReceiveSpeical(1)).Distinct().OrderBy(g => g));
        }

        [Fact]
        public void BossBonusGrowsEveryTenWavesWithBothBoundsIncluded()
        {
            Battle(25);
            Assert.All(Draw(Formula.CalculateGoldBounsKillBoss), g => Assert.InRange(g, 1100, 1500));
            // Enumerable.Range(20, 11) is 20 through 30, so at wave 25 both ends of the gem range
            // must come up.
            Assert.Equal(Enumerable.Range(20, 11), Draw(Formula.CalculateGemBounsKillBoss).Distinct().OrderBy(g => g));
        }

        [Fact]
        public void GemAtTheEndOfABattlePaysNewWavesAndPartOfReplayedOnes()
        {
            Player.Init();
            var battle = Battle(15, 8);
            // The result depends on HightestWave as well as on the two wave fields, so it is set
            // before each call.
            Player.Instance.HightestWave = 12;
            // At wave 15, cached wave 8 and highest wave 12 the expected gem count is 11.
            Assert.Equal(9 + 2, Formula.CalculateGemEndBattle());

            Player.Instance.HightestWave = 15;
            // Once the highest wave already equals the current wave of 15, the count drops to 3.
            Assert.Equal(3, Formula.CalculateGemEndBattle());

            battle.CurrentWave = 10;
            battle.CachedPlayerWave = 7;
            Player.Instance.HightestWave = 10;
            // At wave 10, cached 7 and highest 10 no gems are paid.
            Assert.Equal(0, Formula.CalculateGemEndBattle());
        }
    }
}
