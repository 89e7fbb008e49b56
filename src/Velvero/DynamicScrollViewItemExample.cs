/*
 * Fills one scroll-list cell from the player's weapon list by index. Out-of-range indices hide the
 * cell. Valid ones set the icon, grade mask and level badge, store the weapon's uid, and show the
 * selected marker when that uid matches the player's current weapon. Awake wires the button to
 * OnBtnClick, which compares the stored uid with the current weapon, so onUpdateItem must run
 * before a click compares anything but the default 0.
 */
using System;
using Google.Protobuf.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Velvero {
    public class DynamicScrollViewItemExample : UnityEngine.EventSystems.UIBehaviour, IDynamicScrollViewItem {
        // This class example how to setup your custom item class.
        // you can also do same in IDynamicScrollViewItem.init().

        readonly Color[] colors = {
            new Color(0.996078f, 0.396078f, 0.247059f),
            new Color()
        };

        public Text title;
        public Image background;


        [SerializeField]                    
        private Image weaponIcon;
        /// <summary>
        /// Uid of the weapon last shown. It stays 0 until onUpdateItem succeeds, and an
        /// out-of-range update leaves it unchanged.
        /// </summary>
        private int weaponId;
        [SerializeField]
        private Button btn;
        [SerializeField]
        private Image selectedImg;
        [SerializeField]
        private Image mask;
        [SerializeField] 
        private Image weaponLevel;

        [SerializeField] 
        private Sprite sprite_C;
        [SerializeField] 
        private Sprite sprite_B;
        [SerializeField] 
        private Sprite sprite_A;
        [SerializeField] 
        private Sprite sprite_S;
        [SerializeField] 
        private Sprite sprite_SS;
        
        protected override void Awake() {
            if (btn != null)
            {
                // The null check lets item prefabs without a button still work.
                btn.onClick.AddListener(OnBtnClick);
            }
        }

        public void onUpdateItem(int index) {
            // it call when item update on scroll.
                RepeatedField<Res_playerWeaponInfo> weaponList = GlobalData.Ins.weaponInfo;
                // With 10 weapons, index 10 hides the cell and returns before any field is
                // touched.
                if ( index < 0 || index >= weaponList.Count)
                {
                    gameObject.SetActive(false);
                    return;
                }
                Res_playerWeaponInfo item = weaponList[index];
                
                // Both fields are cast to the same enum: the grade selects item data and the mask,
                // while the level selects the badge sprite through SetWeaponLevel.
                Global.WeaponGrade weaponGrade = (Global.WeaponGrade)item.WeaponGrade, 
                                   weaponStage = (Global.WeaponGrade)item.WeaponLevel;

                ItemData itemData = Main.getItemData(item.WeaponClass, (int) weaponGrade);
                // The sprite path is the fixed folder prefix joined with the item's resourceId.
                weaponIcon.sprite = client_resource.Ins.load.loadSprOptional("IMG/Item/New/" + itemData.resourceId);
                GameCommon.setWeaponRole(weaponIcon, (Global.WeaponClass)itemData.classificationId);
                weaponIcon.gameObject.SetActive(true);

                mask.sprite = GameCommon.GetWeaponMask(weaponGrade);

                this.SetWeaponLevel(weaponStage);

                weaponId = item.WeaponUid;
                gameObject.SetActive(true);

            // This runs only for a valid index, since out-of-range calls return earlier.
            int currUseWeapon = GlobalData.Ins.player.CurWeaponUpgradeID;
            bool isActive = weaponId == currUseWeapon;
            selectedImg.gameObject.SetActive(isActive);
        }

        public void OnBtnClick()
        {
            int currUseWeapon = GlobalData.Ins.player.CurWeaponUpgradeID;
            // Returns early when this cell already shows the equipped weapon.
            if ( weaponId == currUseWeapon)
            {
                return;
            }
        }

        private void SetWeaponLevel(Global.WeaponGrade weaponGrade)
        {
            // A value with no matching case leaves the badge showing whatever sprite the previous
            // item set.
            switch (weaponGrade)
            {
                case Global.WeaponGrade.C:
                    weaponLevel.sprite = sprite_C;
                    break;
                case Global.WeaponGrade.B:
                    weaponLevel.sprite = sprite_B;
                    break;
                case Global.WeaponGrade.A:
                    weaponLevel.sprite = sprite_A;
                    break;
                case Global.WeaponGrade.S:
                    weaponLevel.sprite = sprite_S;
                    break;
                case Global.WeaponGrade.SS:
                    weaponLevel.sprite = sprite_SS;
                    break;
                
            }
        }
    }
}
