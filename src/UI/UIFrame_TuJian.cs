/*
 * One grid cell of the TuJian list: it holds an EnemyDic key, shows that enemy's name and picture,
 * tints itself when selected and drives its own red point. UIPanel_TuJian sets the key through
 * SetThisFrame and reads TuJianIndex back on click.
 */
using OverAllData_Controller;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_TuJian : MonoBehaviour
    {
        /// <summary>
        /// Holds an EnemyDic key, not a list position.
        /// </summary>
        [HideInInspector]
        public int TuJianIndex;
        [SerializeField]
        UIButton Choose;
        [SerializeField]
        UILabel Name;
        [SerializeField]
        UITexture Pic;
        [SerializeField]
        GameObject RedPoint;
        /// <summary>
        /// 赋予一个索引
        /// </summary>
        /// <param name="Index"></param>
        public void SetThisFrame(int Index)
        {
            TuJianIndex = Index;
            ReSetData();
            SetState(false);
        }

        public void SetState(bool State)
        {
            // The selected frame shows the button tinted white; the others get a fully clear
            // default color.
            Choose.defaultColor = State ? Color.white : Color.clear;
        }

        public void ReSetData()
        {
            Name.text = ConfigDataControllerCenter.Instance.EnemyDic[TuJianIndex].Name;
            Pic.mainTexture = ConfigDataControllerCenter.Instance.EnemyDic[TuJianIndex].LiHui.texture;
        }

        private void Update()
        {
            if (RedPoint != null)
            {
                // Looks up the record in Cha_Dic[1] by TuJianIndex every frame.
                RedPoint.gameObject.SetActive(Tips_Check_Function.CheckTuJianCanLevel(
                    OverAllData_Controller.Cha_Dic[1].GetTuJian(TuJianIndex)));
            }
        }
    }
}
