/*
 * Opens the profession panel for a character and shows one of two blocks, depending on whether the
 * character already has a profession. EnterThisPanel keeps the character's index and looks the
 * character up again in Cha_Dic[1] by that index, so the panel works with the instance that lookup
 * returns. RefreshThisPanel hides one block and enters the other, passing the index.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    public class UIPanel_SyviTecZhuanZhi : UIWindows
    {
        int Index_YL;
        Character_SyviTec Cur_SyviTec;
        [SerializeField] UIBlock_AfterZhuanZhiInfo UIBlock_AfterZhuanZhiInfo;
        [SerializeField] UIBlock_ZhuanZhi UIBlock_ZhuanZhi;

        public void EnterThisPanel(Character_SyviTec YlngLing)
        {
            Index_YL = YlngLing.GetSetttingData.Index;
            Cur_SyviTec = OverAllData_Controller.Cha_Dic[1]
                .GetSyviTecByIndex(Index_YL);
            SetVisible(true);
            RefreshThisPanel();
        }
        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();

            // ZhiYe.None opens the selection block; any other profession shows the after-selection
            // info.
            if (Cur_SyviTec.GetZhuanZhi().CurZhiYe == ZhiYe.None)
            {
                UIBlock_AfterZhuanZhiInfo.gameObject.SetActive(false);
                UIBlock_ZhuanZhi.EnterThisPanel(Index_YL);
            }
            else
            {
                UIBlock_ZhuanZhi.gameObject.SetActive(false);
                UIBlock_AfterZhuanZhiInfo.EnterThisPanel(Index_YL);
            }
        }
    }
}
