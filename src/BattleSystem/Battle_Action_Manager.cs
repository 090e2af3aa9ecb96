/*
 * Drives the turn loop of a battle. StartRound resets the damage totals, fires the battle-start
 * trigger and, after a debounced half second, begins round one. Each round gives every character
 * one action and fires round-start triggers for the living. ActionOrder then hands out actions one
 * at a time through BattleManagerCenter's action list. When no living character has an action
 * left, round-end triggers fire, Round grows, the end of battle is checked and the next round
 * starts.
 */
using System.Collections;
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Battle_Action_Manager : MonoBehaviour
    {
        public BattleManagerCenter BattleManagerCenter;
        private Coroutine debounceCoroutine;
        public int Round = 0;

        private IEnumerator ExecuteAfterDelay(System.Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action?.Invoke();
        }

        /// <summary>
        /// Works as a debounce: a new call cancels the pending one, so only the last action runs.
        /// Calls at 0 s and 0.3 s with a 0.5 s delay give one run at 0.8 s.
        /// </summary>
        public void CallDeBounceFunction(System.Action action, float delay)
        {
            if (debounceCoroutine != null)
                StopCoroutine(debounceCoroutine);

            debounceCoroutine = StartCoroutine(ExecuteAfterDelay(action, delay));
        }

        internal void StartRound()
        {
            Round = 1;
            // Invoke finds ClearDamage by its name as a string, so the method name and this string
            // must stay the same. It runs at 0.35 s, before the debounced round start at 0.5 s.
            Invoke("ClearDamage", 0.35f);
            CallDeBounceFunction(StartRoundTrue, 0.5f);
            // Runs at once, before the damage totals are cleared and before round one begins.
            EntryTrriger.TrrigerWhenBattleStart();
        }

        private void ClearDamage()
        {
            // Any exception while resetting is caught and ignored, and the later totals keep their
            // values.
            try
            {
                for (int i = 0; i < this.BattleManagerCenter.battle_Characters_CurBattle.Count; i++)
                {
                    this.BattleManagerCenter.battle_Characters_CurBattle[i].TotalyDamge = 0;
                }
            }
            catch
            {

            }
        }

        void Awake()
        {
            this.BattleManagerCenter = gameObject.GetComponent<BattleManagerCenter>();
        }

        private void StartRoundTrue()
        {
            // Once Battle_Ing is false the chain ends here: action counts are not reset and
            // ActionOrder is not reached.
            if (!this.BattleManagerCenter.Battle_ing)
            {
                return;
            }
            foreach (Battle_Character battle_Character in BattleManagerCenter.battle_Characters_CurBattle)
            {
                battle_Character.ActionCount = 1;
            }
            foreach (Battle_Character temp in this.BattleManagerCenter.battle_Characters_CurBattle)
            {
                if (temp.Cur_State == StateType.Alive)
                {
                    EntryTrriger.Trriger_WhenRoundStart(temp);
                }
            }
            ActionOrder();
        }

        public void ActionOrder()
        {
            // Each character's final Speed is handed to OrderByMin before the scan, so the scan
            // below follows that ordering.
            BattleManagerCenter.battle_Characters_CurBattle.OrderByMin((a) => { return a.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.Speed); });
            for (int i = 0; i < this.BattleManagerCenter.battle_Characters_CurBattle.Count; i++)
            {
                // Only one character is dispatched per call: the first living one with an action
                // left. The method returns right after it.
                if (this.BattleManagerCenter.battle_Characters_CurBattle[i].ActionCount > 0 && this.BattleManagerCenter.battle_Characters_CurBattle[i].Cur_State == StateType.Alive)
                {
                    this.CheckAction(this.BattleManagerCenter.battle_Characters_CurBattle[i]);
                    return;
                }
            }
            // Reached only when no living character has an action left, which closes the round.
            for (int i = 0; i < this.BattleManagerCenter.battle_Characters_CurBattle.Count; i++)
            {
                if (this.BattleManagerCenter.battle_Characters_CurBattle[i].Cur_State == StateType.Alive)
                {
                    EntryTrriger.Trriger_WhenRoundEnd(this.BattleManagerCenter.battle_Characters_CurBattle[i]);
                }
            }
            Round++;
            FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CheckEndBattle();
            // Starts the next round directly, so the loop goes on until StartRoundTrue sees
            // Battle_ing false.
            StartRoundTrue();

        }

        private void CheckAction(Battle_Character battle_Character)
        {
            // The count drops before the action starts, so a later ActionOrder call skips this
            // character for the rest of the round.
            battle_Character.ActionCount--;
            this.StartAction(battle_Character);
        }

        private void StartAction(Battle_Character battle_Character)
        {
            BattleManagerCenter.ActionDataList.Add(new ActionData(battle_Character));
            BattleManagerCenter.Action();
        }

        private void Stop()
        {
            // Cancels the debounce and delayed coroutines. The ClearDamage call scheduled with
            // Invoke is not a coroutine and is not affected.
            StopAllCoroutines();
        }

        private IEnumerator ExecuteAfterTime(float time, System.Action methodToExecute)
        {
            yield return new WaitForSeconds(time);
            methodToExecute?.Invoke();
        }
    }
}
