/*
 * Holds the battle sound clips set in the inspector and plays them through SoundManager from
 * static methods, so battle code can trigger effects without a reference to this component. The
 * static members read the instance set in Awake and on enable, and cleared when the component is
 * disabled or destroyed. While no instance is set, they throw NullReferenceException.
 */
using JALLEVIO.StickmanArcher.Model.Character;
using JALLEVIO.StickmanArcher.Sound;
using System;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Manager
{
    public class SoundBattleManager : MonoBehaviour
    {
        [SerializeField]
        AudioClip soundUseItemPowerUp;

        [SerializeField]
        AudioClip soundUseItemBuffHp;

        [SerializeField]
        AudioClip sounduseItemIceCold;

        [SerializeField]
        AudioClip soundUseItemDefense;

        /// <summary>
        /// These clips have no getters and are reached only through the play methods below.
        /// </summary>
        [SerializeField]
        AudioClip soundNpcReceiveHeadShot;

        [SerializeField]
        AudioClip soundNpcReceiveBody;

        [SerializeField]
        AudioClip soundImpactWepon;

        [SerializeField]
        AudioClip soundImpactVatCan;

        [SerializeField]
        AudioClip soundImpactItem;

        private static SoundBattleManager instance;
        #region GETTER
        public static SoundBattleManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Only the item clips are exposed directly, for callers that play them themselves; each
        /// getter dereferences instance.
        /// </summary>
        public static AudioClip SoundUseItemPowerUp
        {
            get { return instance.soundUseItemPowerUp; }
        }

        public static AudioClip SoundUseItemBuffHp
        {
            get { return instance.soundUseItemBuffHp; }
        }

        public static AudioClip SoundUseItemIceCold
        {
            get { return instance.sounduseItemIceCold; }
        }

        public static AudioClip SoundUseItemDefense
        {
            get { return instance.soundUseItemDefense; }
        }

        #endregion
        void Awake()
        {
            instance = this;
        }

        void OnEnable()
        {
            instance = this;
        }

        /// <summary>
        /// Clearing on disable, not only on destroy, means static calls made while the component is
        /// inactive find no instance.
        /// </summary>
        void OnDisable()
        {
            Dispose();
            instance = null;
        }

        void OnDestroy()
        {
            Dispose();
        }

        private void Dispose()
        {
            instance = null;
        }

        public static void PlaySoundItemBuff()
        {
            SoundManager.PlaySound(instance.soundUseItemBuffHp, false);
        }

        public static void PlaySoundItemIceCold()
        {
            SoundManager.PlaySound(instance.sounduseItemIceCold, false);
        }

        public static void PlaySoundItemShield()
        {
            SoundManager.PlaySound(instance.soundUseItemDefense, false);
        }

        public static void PlaySoundItemPowerUp()
        {
            SoundManager.PlaySound(instance.soundUseItemPowerUp, false);
        }

        public static void PlaySoundImpactItems()
        {
            SoundManager.PlaySound(instance.soundImpactItem, false);
        }
        /// <summary>
        /// Head hits use the headshot clip, while Body and Different share the body clip. Any other
        /// TypeBody value throws NotSupportedException, so a new body type needs its own case here.
        /// </summary>
        public static void SoundReceiveDamage(AttackBodyCollider.TypeBody attackBody)
        {
            switch (attackBody)
            {
                case AttackBodyCollider.TypeBody.Head:
                    SoundManager.PlaySound(instance.soundNpcReceiveHeadShot, false);
                    break;
                case AttackBodyCollider.TypeBody.Body:
                case AttackBodyCollider.TypeBody.Different:
                    SoundManager.PlaySound(instance.soundNpcReceiveBody, false);
                    break;
                default:
                    throw new NotSupportedException("not supportedd type:  " + attackBody);

            }
        }

        /// <summary>
        /// The two impact methods differ only in the clip they pass to SoundManager.
        /// </summary>
        public static void SoundPorjectileImpactProjectile()
        {
            SoundManager.PlaySound(instance.soundImpactWepon, false);
        }

        public static void SoundPorjectileImpactVatCan()
        {
            SoundManager.PlaySound(instance.soundImpactVatCan, false);
        }
        
    }
}
