/*
 * Shows a weapon granted by an ad reward. ShowWeapon wraps the definition in a NotBuy WeaponModel,
 * shows it with its name, stores it as the cached weapon and reports the award. It then sends an
 * equip request whose reply refreshes the player board.
 */
using UnityEngine;
using UnityEngine.UI;

using AW.Model;
using VELVEREN.Message.Req;

using ET.Core;
using AW.Cache;

namespace quarolio
{
    public class AdRewardPanelGainWeapon : MonoBehaviour
    {
        [SerializeField, Header("武器名称")]
        Text weaponName;

        [SerializeField, Header("武器展示区域")]
        ShopWeaponUI weaponUI;

        [SerializeField, Header("领取按钮")]
        Button btn;

        // Use this for initialization
        void Start()
        {
            // The weapon was given in ShowWeapon; the button closes the panel.
            btn.onClick.AddListener(() => gameObject.SetActive(false));
        }

        public void ShowWeapon(WeaponDefine weaponDefine)
        {
            WeaponModel model = new WeaponModel()
            {
                model = weaponDefine,
                state = WeaponModel.WeaponState.NotBuy
            };
            weaponUI.UpdateView(model);
            weaponName.text = model.model.GetName();

            GameCache.store.myWeapon = model;
            DataReportUtil.Instance.AdWeaponVideoAward(model.model.GetConfID());
            // The board refresh starts only after the equip request answers, and nothing runs once
            // the refresh completes.
            ReqModel.ReqEquip((_) => {
                BoardRefreshUtils.Refresh(BoardRefreshUtils.Option.player, (_2) => {
                }
                );
            });
        }
    }
}
