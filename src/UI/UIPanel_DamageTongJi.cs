/*
 * Displays a live damage breakdown for the player's side. Every frame, the panel recomputes total
 * damage over the player combatants that are not unloaded and orders them by their final Speed
 * value. It then hands each visible row its combatant together with the shared total. Each row
 * turns that into a portrait, a fill bar and a truncated percentage of the total. Initial must
 * collect the child rows under MTF before Update can fill them.
 */
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.UI
{
    public class UIFrame_DamageShow : MonoBehaviour
    {
        [SerializeField]
        UIFrame_SyviTecHeadFrame_Base Frame;
        [SerializeField]
        UILabel DamageValue;
        [SerializeField]
        UIFrame_Sprite_Fill Mian;
        public void SetThisFrame(Battle_Character battle_Character, BigInteger TotalyDamage)
        {
            this.gameObject.SetActive(true);
            // Only combatants whose character is a Character_SyviTec are drawn; any other leaves
            // the row active but not updated.
            var SyviTec = battle_Character.Cur_Character as CharacterSystem.Character_SyviTec;
            if (SyviTec != null)
            {
                Frame.SetThisFrame(SyviTec.SyviTec_Index);
                float Fill = 0;
                // A zero total would make the ratio 0/0, which is NaN as a double; in that case
                // the bar and the percentage show 0 instead.
                if (TotalyDamage == 0) { Fill = 0; }
                else
                {
                    // Both values are converted to double before dividing, so a BigInteger total
                    // too large for float still yields a ratio; for example, 250 of 1000 gives
                    // 0.25.
                    Fill = (float)((double)battle_Character.TotalyDamge / (double)TotalyDamage);
                }
                Mian.SetFillAmount(Fill);
                // The int cast truncates, so 0.257 shows as 25%, and the percentages across rows
                // can add up to less than 100.
                DamageValue.text = ToolClass.TranslateNumsToSuoXie(battle_Character.TotalyDamge) + string.Format("({0}%)", (int)(Fill * 100));
            }
          
        }
    }
    public class UIPanel_DamageTongJi : UIWindows
    {
        List<UIFrame_DamageShow> uIFrame_DamageShows;
        [SerializeField]
        Transform MTF;
        public override void Initial()
        {
            base.Initial();
            uIFrame_DamageShows = new List<UIFrame_DamageShow>();
            ToolClass.AddChildToList(uIFrame_DamageShows, MTF);
        }
        public void EnterThisPanel()
        {
            this.SetVisible(true);
        }
        private void Update()
        {
            // Exceptions from Refresh are caught and dropped, so a failed refresh leaves the rows
            // as last drawn, and the next frame tries again.
            try
            {
                Refresh();
            }
            catch (System.Exception ex)
            {
            }
        }
        void Refresh()
        {
            var CharList = MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle;
            // Only the player's combatants that are not unloaded count toward the total and the rows.
            var BoosList = CharList.FindAll(a => a.Cur_BattleType == Character_BattleType.Player && a.Cur_State != StateType.UnLoad);
            if (BoosList.Count < 1)
            {
                // With no player combatants the rows keep their previous state rather than being
                // hidden.
                return;
            }
            // Rows follow the order produced by OrderByMin, keyed on each combatant's final Speed
            // value, which is recomputed every frame.
            ArrayHelper.OrderByMin(BoosList, a => a.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.Speed));
            // The total is summed over the whole filtered list before any row is filled, so every
            // row's share uses the same denominator.
            BigInteger TotalyDamage = 0;
            for (int i = 0; i < BoosList.Count; i++)
            {
                TotalyDamage += BoosList[i].TotalyDamge;
            }
            // Rows beyond the number of combatants are hidden, and combatants beyond the number of rows
            // are summed but not shown.
            for (int i = 0; i < uIFrame_DamageShows.Count; i++)
            {
                if (i < BoosList.Count)
                {
                    uIFrame_DamageShows[i].SetThisFrame(BoosList[i], TotalyDamage);
                }
                else
                {
                    uIFrame_DamageShows[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
