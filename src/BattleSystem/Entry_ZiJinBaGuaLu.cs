/*
 * On a common attack against a character whose battle type is Enemy, rolls a chance to show one
 * random drop from that enemy's Only_GetDropProp list. The drop appears through the
 * UIPanel_DropProp window at the enemy's position. Nothing on the damage record is changed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 紫金八卦炉
    /// </summary>
    public class Entry_ZiJinBaGuaLu : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.ZiJinBaGuaLu;

        public override int Base => 3;

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            //如果是普通攻击，而且受击方是敌人

            if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction!=null&&FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.CommonAttack)
            {
                if (Behiter.Cur_BattleType == Character_BattleType.Enemy)
                {
                    // Base 3 at level 5 gives 15, which passes on 14 of the 100 values from
                    // Range(1, 101).
                    if (UnityEngine.Random.Range(1, 101) < entryRecord.Level * Base)
                    {
                        var list = Behiter.Cur_Character.Only_GetDropProp();
                        // A null or empty drop list ends the method before the UI window is
                        // fetched.
                        if (list == null|| list.Count < 1)
                        {
                            return;
                        }
                        
                        var _UIPanel_DropProp = FrameWorkHelper.MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UI.UIPanel_DropProp>();

                        // Dropprop takes a list, so the single random pick is wrapped in a new
                        // one-element list.
                        List<PropSystem.PropRecorder> droplist = new List<PropSystem.PropRecorder>();

                        droplist.Add(FrameWorkHelper.ToolClass.GetRandomObjectInList(list));

                        _UIPanel_DropProp.Dropprop(droplist, Behiter.transform.position);

                    }
                }

                
            }
            


        }
    }
}
