/*
 * Shows one profession option for a character: the picture for that profession, the character's
 * name and the use-effect text of the skill tied to that profession. SetThisFrame stores both
 * values and refreshes the frame. SetState tints the button.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem;

namespace SyviTec.UI
{
    public class UIFrame_ZhuanZhiSkillShow : MonoBehaviour
    {
        Character_SyviTec Cur_SyviTec;
        [HideInInspector] public ZhiYe CurZhiYe;
        [SerializeField] UITexture LiHui;
        [SerializeField] UILabel Name;
        [SerializeField] UILabel SkillDes;
        [SerializeField] UIButton BT;
        public void SetThisFrame(Character_SyviTec SyviTec_Cha,
            ZhiYe zhiYe)
        {
            Cur_SyviTec = SyviTec_Cha;
            CurZhiYe = zhiYe;
            RefreshData();
        }
        void RefreshData()
        {
            LiHui.mainTexture = Cur_SyviTec.GetSetttingData.GetPic(CurZhiYe).texture;
            Name.text = Cur_SyviTec.GetSetttingData.Name;
            int SkillID = Cur_SyviTec.GetSetttingData.GetSkill(CurZhiYe);
            // The skill ID is looked up directly in Skill_Dic, so it must exist there.
            SkillDes.text = SkillHelper.Skill_Dic[SkillID].GetUseEffect();
        }

        public void SetState(bool State)
        {
            if (BT)
            {
                // True gives white, and false makes the button's default colour fully transparent.
                BT.defaultColor = State ? Color.white : Color.clear;
            }
        }
    }
}
