/*
 * Fills one ranking row. Three public entry points each pick the rank and score for their board
 * and pass them to a private SetThisFrame, which activates the row and fills rank, head, name,
 * combat power and score.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 排行榜中的一行：名次、头像、名字、战力和本榜的分数（竞技积分或伤害）。
    /// </summary>
    public class UIFrame_JJPaiHang_HumandFrame : MonoBehaviour
    {
        [SerializeField]
        private UILabel PaiHang;
        [SerializeField]
        private UITexture Head;
        [SerializeField]
        private UILabel PlayerName;
        [SerializeField]
        private UILabel ZhanLi;
        [SerializeField]
        private UILabel FenShu;

        public void SetThisFrame_JingJi(Character_NPC character_NPC)
        {
            // The arena board gets its rank from JingJiHelper and shows raw arena points as the
            // score, while the boss and bounty boards take the rank from the caller.
            SetThisFrame(character_NPC, JingJiHelper.JingJi_GetRangeForCha(character_NPC), character_NPC.JingJiJiFen.ToString());
        }

        public void SetThisFrame_WorldBoss(Character_NPC character_NPC, int PaiMing)
        {
            // Damage scores are shortened with TranslateNumsToSuoXie; arena points are not.
            SetThisFrame(character_NPC, PaiMing, FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(character_NPC.World_Boss_Damage));
        }

        public void SetThisFrame_XuanShang(Character_NPC character_NPC, int PaiMing)
        {
            SetThisFrame(character_NPC, PaiMing, FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(character_NPC.XuanShang_Damage));
        }

        private void SetThisFrame(Character_NPC character_NPC, int PaiMing, string Value)
        {
            gameObject.SetActive(true);
            PaiHang.text = PaiMing.ToString();
            // 头像取阵容中第一个灵
            Head.mainTexture = ConfigDataControllerCenter.Instance.GetSyviTecByIndex(character_NPC.ZhenRongManager.GetFirstChaIndex()).Pic_Head_S.texture;
            PlayerName.text = character_NPC.StringName;
            ZhanLi.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(character_NPC.GetZhanLi());
            FenShu.text = Value;
        }
    }
}
