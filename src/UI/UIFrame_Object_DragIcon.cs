using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Frame that marks, with a red point, items the current SyviTec can still equip. It is
    /// rechecked every frame while the icon frame is visible.
    /// </summary>
    public class UIFrame_Object_DragIcon : UIFrame_Object
    {
        [SerializeField]
        private GameObject RedPoint;
        void Update()
        {
            if (RedPoint != null && IconFrame.gameObject.activeInHierarchy)
            {
                if (CurProp.PropID == 0)
                {
                    RedPoint.gameObject.SetActive(false);
                    return;
                }
                var Has = OverAllData_Controller.GetProp(CurProp.PropID);
                var playingingID = GetCurSyviTecID();
                if (playingingID == 0 || !OverAllData_Controller.SyviTec_Dic.ContainsKey(playingingID))
                {
                    RedPoint.gameObject.SetActive(false);
                    return;
                }
                var Cur = OverAllData_Controller.SyviTec_Dic[playingingID];
                switch (Has.Prop_Type)
                {
                    case Prop_Type.LingQi:
                        // Shown only while the SyviTec's matching slot is empty (0). Gems are
                        // checked per gem type.
                        RedPoint.gameObject.SetActive(Cur.yuLingEquipManager.GetEquip(Prop_Type.LingQi) == 0);
                        break;
                    case Prop_Type.LingPai:
                        RedPoint.gameObject.SetActive(Cur.yuLingEquipManager.GetEquip(Prop_Type.LingPai) == 0);
                        break;
                    case Prop_Type.BaoShi:
                        var CurType = (Has as Prop_YuLing_BaoShi).BaoShiType;
                        RedPoint.gameObject.SetActive(Cur.yuLingEquipManager.GetEquip(Prop_Type.BaoShi, CurType) == 0);
                        break;
                    case Prop_Type.BaoXiang:
                        // Chests are always marked.
                        RedPoint.gameObject.SetActive(true);
                        break;
                    default:
                        RedPoint.gameObject.SetActive(false);
                        break;
                }
            }
        }
        /// <summary>
        /// Outside the SyviTec panel, or when that panel has no current selection, this uses the
        /// highest-level SyviTec of character 1. It returns 0 when there is none.
        /// </summary>
        public int GetCurSyviTecID()
        {
            //如果在装备页面的话就按最高等级的引零，否则按当前在看的引零
            if (!FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().gameObject.activeInHierarchy)
            {
                var GetMax = FrameWorkHelper.ArrayHelper.GetMax(OverAllData_Controller.Cha_Dic[1].SyviTecID, A => A.GetSyviTec.Cur_Level);
                if (GetMax != null)
                {
                    return GetMax.SyviTec_Cha_ID;
                }
                return 0;
            }
            else
            {
                if (FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().Cur_YingLind_ID == 0)
                {
                    var GetMax = FrameWorkHelper.ArrayHelper.GetMax(OverAllData_Controller.Cha_Dic[1].SyviTecID, A => A.GetSyviTec.Cur_Level);
                    if (GetMax != null)
                    {
                        return GetMax.SyviTec_Cha_ID;
                    }
                    return 0;
                }
                else
                    return FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().Cur_YingLind_ID;
            }
        }
    }
}
