/*
 * Fills one contribution row with a record's NPC name, its GongXun value and the rank passed in by
 * the caller.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIFrame_GongXianPaiHang : MonoBehaviour
    {
        [SerializeField]
        private UILabel PlayerName;
        [SerializeField]
        private UILabel PlayerGongXian;
        [SerializeField]
        private UILabel PlayerPaiHang;

        public void SetThisFrame(PlayerZhengDouRecord playerZhengDouRecord,int PaiHang)
        {
            // Activates itself, so a row that was hidden earlier reappears when it is filled.
            gameObject.SetActive(true);
            PlayerName.text = playerZhengDouRecord.NPC.StringName;
            PlayerGongXian.text = playerZhengDouRecord.GongXun.ToString();
            PlayerPaiHang.text = PaiHang.ToString();
        }
    } 
}
