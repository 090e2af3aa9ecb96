/*
 * Draws one KeJi cell in the research grid, keyed into CharacterHelper.KeJiDic by the Index set in
 * the inspector. SetThisFrame shows the short name or a lock from CheckForeRemand. SetState picks
 * the background for the selected, maxed or normal case. Update keeps a red dot tied to
 * CheckCanLearn_NoTips.
 */
using UnityEngine;
using FrameWorkHelper;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_YanJiu : MonoBehaviour
    {
        [SerializeField]
        public int Index;
        [SerializeField]
        UISprite Back;
        [SerializeField]
        UILabel MinName;
        [SerializeField]
        GameObject Lock;
        [SerializeField]
        GameObject RedPoint;
        void Awake()
        {
            if (RedPoint == null)
            {
                // When not assigned in the inspector, the red dot is looked up by child name under
                // this transform.
                RedPoint = TransformHelper.FindChildByName(transform, "红点").gameObject;
            }
        }
        public void SetThisFrame()
        {
            MinName.text = CharacterHelper.KeJiDic[Index].GetMinName;
            bool check = CharacterHelper.KeJiDic[Index].CheckForeRemand();
            MinName.gameObject.SetActive(check);
            Lock.gameObject.SetActive(!check);
            SetState(false);
        }
        public void SetState(bool State)
        {
            // Selection takes priority, so the maxed background shows only while the cell is not
            // selected.
            if(State)
            {
                Back.spriteName = "道具框_1";
                return;
            }
            else if(OverAllData_Controller.Cha_Dic[1].GetKeJi(Index).KeJi_Level >= CharacterHelper.KeJiDic[Index].MaxLevel)
            {
                Back.spriteName = "道具框_2";
                return;
            }
            Back.spriteName = "道具框";
        }
        // Update is called once per frame
        void Update()
        {
            if(RedPoint != null)
            {
                RedPoint.gameObject.SetActive(CharacterHelper.KeJiDic[Index].CheckCanLearn_NoTips());
            }
        }
    }
}
