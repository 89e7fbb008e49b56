// What the mates page records and asks of the player's mates: the mate of each slot, the fragments collected, the mates owned and their finished equipment.
using System.Collections.Generic;
using System.Linq;
using quarolio;
using quarolio.data;

namespace neo
{
    public class MessageRecorder : Singleton<MessageRecorder>
    {
        // The mate of each slot button: mate 1 first, then the others by their order.
        public int[] mateequip_panel_mateIds;

        // The panel state recorded for the next opening of the mates page (the button to select), cleared once read.
        public UnityEngine.GameObject mateequip_panel;

        public MessageRecorder()
        {
            UpdateBtnBand();
        }

        private static PlayerInfo Player
        {
            get { return DataManager.Manager<PlayerManager>().GetCurPlayer(); }
        }

        // One record per equipment the player has fragments of.
        public List<EquipFragment> fragmentDefine
        {
            get
            {
                return Player.FragmentCollected.Select(f => new EquipFragment { EquipmentId = f.Key, Num = f.Value, MateId = DBManager.Instance.GetConfigById<MateEquipmentDefine>(f.Key)?.MateId ?? 0 }).ToList();
            }
        }

        // Binds the slot buttons to the mates of the table again.
        public void UpdateBtnBand()
        {
            mateequip_panel_mateIds = GameTable.GameMate.GetData().OrderBy(m => m.MateId == 1 ? 0 : 1).ThenBy(m => m.orderNum).Select(m => m.MateId).ToArray();
        }

        public bool GetMateIsHave(int mateId)
        {
            MateState state;
            return Player.MateStates.TryGetValue(mateId, out state) && state == MateState.MateOwn;
        }

        // The mate's equipment whose fragments are all collected.
        private List<MateEquipmentDefine> GetFinished(int mateId)
        {
            int count;
            return GameTable.EquipFragment.GetData().FindAll(e => e.MateId == mateId && Player.FragmentCollected.TryGetValue(e.Id, out count) && count >= e.NumMax);
        }

        public int GetEquipCount(int mateId)
        {
            return GetFinished(mateId).Count;
        }

        // The equipment the mate has on: its first finished one while it is the player's chosen mate; null otherwise.
        public MateEquipmentDefine GetMateEquipId(int mateId)
        {
            return GetMateIsHave(mateId) && Player.CurMateSelect == mateId ? GetFinished(mateId).FirstOrDefault() : null;
        }
    }
}
