/*
 * Represents one combatant slot on the battlefield and ties together its data component, animation
 * component and a follow-along info UI. InitailPosition must run first. It binds the components,
 * assigns the Battle_Position for the side and index, sets sprite sorting depths and creates the
 * info UI that SetState and InitailThis later use. InitailThis then loads a Character, registers
 * the slot in BattleManagerCenter's current-battle list and sets it Alive or UnLoad. GetCha and
 * GetCha_Dead_Alive query that shared list by side, relative to this character, and by state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

namespace SyviTec.BattleSystem
{
    [RequireComponent(typeof(Battle_Character_Info))]
    [RequireComponent(typeof(Battle_Character_Anim))]
    public class Battle_Character : MonoBehaviour
    {
        public Battle_Character_Info battle_Character_Info;
        public Battle_Character_Anim battle_Character_Anim;
        public Battle_InfoShow_UI Battle_InfoShow_UI;
        [Header("数据")]
        public SpriteRenderer LiHui;
        public SpriteRenderer HeiQuan;
        public Transform LoadPoint;
        
        [Header("辨别数据")]
        public StateType Cur_State;
        public Battle_Position Battle_Position;
        public Character_BattleType Cur_BattleType;
        public Character Cur_Character;
        /// <summary>
        /// Actions this character may still take in the current round. Battle_Action_Manager sets
        /// it to 1 at round start and lowers it by one per action.
        /// </summary>
        public int ActionCount = 0;
        /// <summary>
        /// Damage dealt by this character. The defender adds to it when a hit lands, and the action
        /// manager resets it to 0 shortly after a battle starts.
        /// </summary>
        public BigInteger TotalyDamge = 0;
        private Coroutine moveEnemy;

        internal void InitailPosition(Character_BattleType player, BattleScenes battleScenes, int PositionIndex)
        {
            battle_Character_Info = this.GetComponent<Battle_Character_Info>();
            battle_Character_Anim = this.GetComponent<Battle_Character_Anim>();
            Cur_BattleType = player;
            this.Battle_Position = battleScenes.GetPosition(PositionIndex, player);
            // Sets the sorting depth by slot: indices 1 and 4 get level 3, index 3 gets level 2
            // and any other index gets level 1. For index 4 the shadow sorts at 30, the portrait
            // at 33 and hit effects at 35; for index 2 these are 10, 13 and 15.
            int postionLeVel = 1;
            if (PositionIndex == 1 || PositionIndex == 4)
            {
                postionLeVel = 3;
            }
            else if (PositionIndex == 3)
            {
                postionLeVel = 2;
            }
            LiHui.sortingOrder = postionLeVel * 10 + 3;
            HeiQuan.sortingOrder = postionLeVel * 10;
            battle_Character_Anim.BeRecovery.GetComponent<SpriteRenderer>().sortingOrder = battle_Character_Anim.Behit_Skill.GetComponent<SpriteRenderer>().sortingOrder = battle_Character_Anim.BeGain.GetComponent<SpriteRenderer>().sortingOrder = battle_Character_Anim.Behit_1.GetComponent<SpriteRenderer>().sortingOrder = postionLeVel * 10 + 5;
            SetPosition();
            if (Cur_BattleType == Character_BattleType.Enemy)
            {
                // Enemies face the other way because both sprites are flipped.
                this.LiHui.flipX = this.HeiQuan.flipX = true;
            }
            else
            {
                this.LiHui.flipX = this.HeiQuan.flipX = false;
            }
            // The info UI is loaded only once per slot and is kept for later characters.
            if (this.Battle_InfoShow_UI == null)
            {
                this.Battle_InfoShow_UI = MonoSingleton<ResourcesManager>.Instance.Load<Battle_InfoShow_UI>("Character_Follow", MonoSingleton<UIManager>.Instance.transform);
                this.Battle_InfoShow_UI.Initail(LoadPoint.transform, Camera.main, MonoSingleton<UIManager>.Instance.UIcamera, this);
            }
        }

        internal void BeAttack(Battle_Character Damage_From, Damage_Recorder temp_Damage)
        {
            this.battle_Character_Info.BeAttacker(Damage_From, temp_Damage);
        }



        public void InitailThis(Character character)
        {
            // A null character hides the whole object. The shared-list registration in
            // SettingCharacter happens only for a non-null character.
            this.gameObject.SetActive(character != null);
            SettingCharacter(character);
            this.SetPosition();
            // SetState uses Battle_InfoShow_UI in both the Alive and UnLoad branches, so the UI
            // must already exist from InitailPosition.
            if (Cur_Character == null)
            {
                this.SetState(StateType.UnLoad);
            }
            else
            {
                this.SetState(StateType.Alive);
            }

            if (this.Cur_State == StateType.Alive)
            {
                this.Battle_InfoShow_UI.Initail(LoadPoint.transform, Camera.main, MonoSingleton<UIManager>.Instance.UIcamera, this);
                this.Battle_InfoShow_UI.RefreBloodAndNuQi();
                this.Battle_InfoShow_UI.RefreshEntry();
            }
        }

        private void TrrigerEffect()
        {
            // Only the player side receives these entries, which come from Cha_Dic[1]'s
            // ZhenRongManager.
            if (Cur_BattleType != Character_BattleType.Player)
            {
                return;
            }
            foreach (EntryRecord entryRecord in OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.GetTrrigerJiBanEffect())
            {
                battle_Character_Info.AddEntry(entryRecord);
            }
        }

        public void SetState(StateType stateType)
        {
            this.Cur_State = stateType;
            if (this.Cur_State == StateType.Alive)
            {
                this.gameObject.SetActive(true);
                this.Battle_InfoShow_UI.gameObject.SetActive(true);
            }
            else if (this.Cur_State == StateType.UnLoad)
            {
                this.gameObject.SetActive(false);
                this.Battle_InfoShow_UI.gameObject.SetActive(false);
            }
            else if (this.Cur_State == StateType.Dead)
            {
                // Dead keeps the object visible and only starts the death animation, while UnLoad
                // hides both the body and its info UI.
                battle_Character_Anim.DeadAnim();
            }
        }

        public void BeSave()
        {
            // Restores the look and the Alive state; HP is left unchanged here.
            battle_Character_Anim.ToBeAlive();
            this.SetState(StateType.Alive);
        }


        public void SetPosition()
        {
            if (Cur_Character == null)
            {
                return;
            }
            // Clears any leftover tint, such as a hit colour, before placing the character.
            LiHui.color = Color.white;
            this.transform.parent = Battle_Position.transform;
            this.transform.localScale = new Vector3(0.75f, 0.75f, 1);
            if (Cur_BattleType == Character_BattleType.Player)
            {
                // Players snap to their slot, while enemies slide in from the right.
                this.transform.localPosition = Vector3.zero;
            }
            else
            {
                // Stops an earlier slide coroutine that has not yet started its tween.
                if (moveEnemy != null)
                    StopCoroutine(moveEnemy);
                moveEnemy = StartCoroutine(MoveEnemyPostion());
            }
        }

        private IEnumerator MoveEnemyPostion()
        {
            // Starts 10 units to the right of the slot. The tween begins one frame later and moves
            // linearly to the slot in 0.3 s using local coordinates.
            this.transform.localPosition = new Vector3(10, 0, 0);
            yield return null;
            // 启用 ITween 动画，使敌人移动到指定位置
            Hashtable tweenParams = new Hashtable();
            tweenParams.Add("position", new Vector3(0, 0, 0)); // 目标位置
            tweenParams.Add("time", 0.3f); // 移动时间
            tweenParams.Add("islocal", true);
            tweenParams.Add("easetype", iTween.EaseType.linear); // 移动类型，例如线性移动

            iTween.MoveTo(this.gameObject, tweenParams);
        }

        private void SettingCharacter(Character character)
        {
            this.Cur_Character = character;
            if (Cur_Character != null)
            {
                LiHui.sprite = Cur_Character.LiHui;
                battle_Character_Anim.SetSaturation_Imediate(1);
                // Each call with a character appends this slot to the shared list that GetCha and
                // the action manager read.
                MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.Add(this);
                // Battle_Character_Info refreshes the info UI while it adds entries, so that UI
                // must exist before this runs.
                battle_Character_Info.Initailharacter(this.Cur_Character);
            }
        }

        public List<Battle_Character> GetCha(bool Enemy_True_Player_Flase)
        {
            if (Enemy_True_Player_Flase)
            {
                // Side is judged relative to this character: true returns the other side, and
                // false returns this side, including itself. State is not filtered here.
                return MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll((a) => { return a.Cur_BattleType != this.Cur_BattleType; });
            }
            else
            {
                return MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle.FindAll((a) => { return a.Cur_BattleType == this.Cur_BattleType; });
            }
        }

        public List<Battle_Character> GetCha_Dead_Alive(bool Enemy_True_Player_Flase, bool Alive = true, bool Order = false)
        {
            List<Battle_Character> ResultList = new List<Battle_Character>();
            if (Alive)
            {
                // With Alive true only Alive characters are kept, and with false only Dead ones,
                // so UnLoad slots are never returned.
                ResultList = GetCha(Enemy_True_Player_Flase).FindAll((a) => { return a.Cur_State == StateType.Alive; });
            }
            else
            {
                ResultList = GetCha(Enemy_True_Player_Flase).FindAll((a) => { return a.Cur_State == StateType.Dead; });
            }
            if (Order && ResultList != null)
            {
                // With Order set, each slot's position Index is passed to OrderByMax on the result
                // list.
                ResultList.OrderByMax((a) => { return a.Battle_Position.Index; });
            }
            return ResultList;
        }

        /// <summary>
        /// The forms the skill entries call: enemy (or ISEnemy) picks the other side, player keeps
        /// the living ones; with no argument, the living enemies.
        /// </summary>
        public List<Battle_Character> GetCha_Dead_Alive(bool enemy = true, bool player = true) => GetCha_Dead_Alive(enemy, player, false);

        /// <summary>
        /// With only the side flag, returns that side's living characters without calling
        /// OrderByMax.
        /// </summary>
        public List<Battle_Character> GetCha_Dead_Alive(bool ISEnemy) => GetCha_Dead_Alive(ISEnemy, true, false);

        public void Stop()
        {
            // Halts tweens on this object along with all animation coroutines and hit effects,
            // then hides the object. The info UI is left as it is.
            iTween.Stop(gameObject);
            battle_Character_Anim.Stop();
            this.gameObject.SetActive(false);
        }

    }
}
