/*
 * Shows the current battle's title, the enemy side's combined HP as a slider with an abbreviated
 * current/max label, and a grid of JiBan entries. Initial must run first, because it builds the
 * list of grid children that LoadJiBan fills. Refresh reads the battle state from the
 * BattleManagerCenter singleton on every call. MaxHP is kept between calls, so the out-of-battle
 * display reuses the last computed total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;



using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIPanel_BattleInfo : UIWindows, IRefreInterface
    {


        [Header("组件")]
        [SerializeField]
        UILabel GuanKa;
        [SerializeField]
        UISlider HPSlider;
        [SerializeField]
        UILabel Hp;
        /// <summary>
        /// Last summed enemy max HP. Refresh resets and rebuilds it only when it finds live
        /// enemies.
        /// </summary>
        BigInteger MaxHP;

        BattleScenes BattleScenes
        {
            get { return MonoSingleton<BattleManagerCenter>.Instance.BattleScenes; }
        }

        #region 羁绊
        [Header("羁绊")]
        List<UIFrame_JiBanShow> uIFrame_JiBanShowsList;
        [SerializeField]
        private UIGrid JiBanGrid;


        #endregion

        #region 初始化
        public override void Initial()
        {
            base.Initial();



            uIFrame_JiBanShowsList = new List<UIFrame_JiBanShow>();
            // Collects the existing UIFrame_JiBanShow children of the grid. LoadJiBan relies on
            // this list being non-null.
            ToolClass.AddChildToList<UIFrame_JiBanShow>(uIFrame_JiBanShowsList, JiBanGrid.transform);


        }

        #endregion
        public void Refresh()
        {
            // With no battle scene, nothing on the panel changes.
            if (BattleScenes == null)
                return;

            // Outside battle the bar is zeroed, but the method carries on. If enemies are still
            // listed, the totals below overwrite this.
            if (!MonoSingleton<BattleManagerCenter>.Instance.Battle_ing)
            {
                HPSlider.value = 0;
                Hp.text = string.Format("{0}/{1}", 0, MaxHP.TranslateNumsToSuoXie());
            }
            
            if(MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle == null)
            {
                return;
            }
            // Only enemies that are not in the UnLoad state count toward the totals. With none,
            // the method returns and the title and bar keep their previous values.
            var Enemy = MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll((a) => a.Cur_BattleType == Character_BattleType.Enemy&&a.Cur_State != StateType.UnLoad);
            if (Enemy.Count < 1)
                return;

            // Only the Map, ShiLian and Ending titles take an argument (CurRound, Cur_CengShu and
            // CurZhongJuIndex). A target type that is not listed here leaves the title unchanged.
            if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.Map)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText ("BattleTypeMap_Name"), BattleScenes.ZhenRong.GetMapRecorder.CurRound) ;
            }
            else if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.JingJi)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText("BattleTypeJingJi_Name"));
            }
            else if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.XuanShang)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText("BattleTypeXuanShang_Name"));

            }
            else if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.WorldBoss)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText("BattleTypeWorldBoss_Name"));

            }
            else if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.ShiLian)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText("BattleTypeShiLian_Name"), OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu);
            }
            else if(MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.Ending)
            {
                GuanKa.text = string.Format(TextHelper.GetTureText("BattleTypeEnding_Name"), OverAllData_Controller.GameRecorder.GetZhongJu().CurZhongJuIndex); ;

            }

            // Example: two enemies with final HP of 1000 and 3000 and current HP of 500 and 1500
            // sum to 2000/4000, so the slider is set to 0.5.
            MaxHP = 0;
            BigInteger Cur_HP = 0;
            foreach (var character in Enemy)
            {
                MaxHP = MaxHP + character.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
                Cur_HP = Cur_HP + character.battle_Character_Info.Cur_HP;
            }
            HPSlider.value = NumsHelper.DivideToFloat_Biginteger(Cur_HP, MaxHP);
            Hp.text = Cur_HP.TranslateNumsToSuoXie() + "/" + MaxHP.TranslateNumsToSuoXie();





        }


        public void LoadJiBan()
        {
            // The JiBan ids come from the ZhenRong of entry 1 in Cha_Dic. The grid loader is then
            // called with that count.
            List<int> JiBan = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.JiBan_AllTrue();
            ToolClass.LoadGrid_ToList_Count_GO<UIFrame_JiBanShow>(uIFrame_JiBanShowsList, JiBan.Count, "UIFrame_JiBanShow", JiBanGrid, null, 0, -150, null, false);



            // The first JiBan.Count frames each get an id, and any extra frames are hidden, so a
            // shorter list leaves no stale entries visible.
            for (int a = 0; a < uIFrame_JiBanShowsList.Count; a++)
            {
                if (a < JiBan.Count)
                {
                    uIFrame_JiBanShowsList[a].SetThisFrame(JiBan[a]);
                }
                else
                {
                    uIFrame_JiBanShowsList[a].gameObject.SetActive(false);
                }
            }
        }
    }
}
