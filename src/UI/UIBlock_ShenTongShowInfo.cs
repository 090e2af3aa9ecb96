/*
 * Fills an info panel for one ShenTong as it applies to a given character: the effect text of the
 * next level, the learn cost, the quality label, and whether the prerequisite from CheckForeRemand
 * is met. Every value is read fresh from CharacterHelper.ShenTongDic and the character on each
 * SetThisFrame call, and nothing is cached between calls.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 显示神通
    /// </summary>
    public class UIBlock_ShenTongShowInfo : MonoBehaviour
    {
        /// <summary>
        /// 神通效果
        /// </summary>
        [SerializeField]
        private UILabel ShenTongEffect;

        /// <summary>
        /// 神通品质
        /// </summary>
        [SerializeField]
        private UILabel ShenTongPinZhi;

        /// <summary>
        /// 任命消耗
        /// </summary>
        [SerializeField]
        private UILabel Cost_Remand;


        /// <summary>
        /// 上一级
        /// </summary>
        [SerializeField]
        private UILabel ShangYiJi_GO;


        /// <summary>
        /// 上一级-满足
        /// </summary>
        [SerializeField]
        private UILabel ShangYiJi_ManZu;


        /// <summary>
        /// 上一级-未满足
        /// </summary>
        [SerializeField]
        private UILabel ShangYiJi_UnManZu;


        /// <summary>
        /// 设置该神通
        /// </summary>
        /// <param name="ShenTongIndex"></param>
        /// <param name="character_SyviTec"></param>
        public void SetThisFrame(int ShenTongIndex, Character_SyviTec character_SyviTec)
        {
            //获取神通等级
            int shenTongLevel = character_SyviTec.GetShenTong(ShenTongIndex).Level;

            //获取神通数据
            ShenTong shenTong = CharacterHelper.ShenTongDic[ShenTongIndex];

            //显示效果
            EffectRecoder effectRecoder = shenTong.GetEffectByLevel(shenTongLevel + 1);
            // The effect shown is for the current level plus one, e.g. a character at level 2 sees
            // the level 3 effect; a null description becomes an empty label.
            ShenTongEffect.text = effectRecoder.GetReflectionClass().GetUseEffect_1(effectRecoder) ?? "";

            //显示消耗
            PropRecorder propRecorder = shenTong.RemandProp();
            // Rendered as the prop name, a multiplication sign, then the count, e.g. a cost of 5
            // of some prop shows as its name followed by ×5.
            Cost_Remand.text = string.Format("{0}×{1}", OverAllData_Controller.GetProp(propRecorder.PropID).PropName, propRecorder.Nums);

            //显示品质
            ShenTongPinZhi.text = ToolClass.GetPinZhiFromLevel(shenTong.PinZhi, true) ?? "";

            //假如是第1级，那么隐藏学满足状态
            if (shenTong.PinZhi == 1)
            {
                // The prerequisite row is hidden when PinZhi equals 1, and the met/unmet labels
                // are then left as they were.
                ShangYiJi_GO.gameObject.SetActive(false);
                return;
            }
            else
            {
                ShangYiJi_GO.gameObject.SetActive(true);

                bool manzu = shenTong.CheckForeRemand(character_SyviTec);

                //显示状态
                ShangYiJi_ManZu.gameObject.SetActive(manzu);
                ShangYiJi_UnManZu.gameObject.SetActive(!manzu);
            }
        }
    }
}
