/*
 * One selectable formation entry for the character stored under key 1. SetThisFrame loads the
 * formation, ReSetData fills its labels and overlays and SetState marks selection. Update keeps
 * the red dot in step every frame.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    public class UIFrame_ZhenFaFrame : MonoBehaviour
    {
        [HideInInspector]
       public  ZhenFaRecorder Cur_ZhenFa;
        [SerializeField] private UIButton Choose;
        [SerializeField] private UILabel ZhenFa_Name;
        [SerializeField] private UILabel ZhenFa_LV;
        [SerializeField] private GameObject UnJieSuo;
        [SerializeField] private GameObject ShangZhen;
        [SerializeField] private GameObject RedPoint;
        public void SetThisFrame(int ZhenFaIndex)
        {
            Cur_ZhenFa = OverAllData_Controller.Cha_Dic[1].GetZhenFa(ZhenFaIndex);
            ReSetData();
            SetState(false);
        }
        public void SetState(bool State)
        {
            // Selection shows only through the button's default colour: white when chosen, clear
            // otherwise.
            Choose.defaultColor = State ? Color.white : Color.clear;
        }
       public void ReSetData()
        {
            ZhenFa_Name.text = Cur_ZhenFa.GetZhenFaData.Zhen_Fa_Name;
            ZhenFa_LV.text = ToolClass.NumberToChinese(Cur_ZhenFa.Level) + TextHelper.GetTureText("UI_118");
            // The lock overlay shows while the formation is not unlocked, and ShangZhen only for
            // the character's current formation.
            UnJieSuo.gameObject.SetActive(!Cur_ZhenFa.JieSuo);
            ShangZhen.gameObject.SetActive(OverAllData_Controller.Cha_Dic[1].CurZhenFa == Cur_ZhenFa.ZhenFaID);
        }
        private void Update()
        {
            if (RedPoint!=null)
            {
                RedPoint.gameObject.SetActive(Tips_Check_Function.CheckZhenFaPoint(Cur_ZhenFa));
            }
        }
    }
}
