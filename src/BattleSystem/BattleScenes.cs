/*
 * Holds the battle stage: the background sprite, the position markers and five pre-loaded
 * character slots for each side. Initail builds the slots and places each one, and the battle
 * manager seeds them on entry and stops them through StopAll.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Together with the reverse lookup in BattleManagerCenter.Awake, these attributes keep the
    /// three components on one GameObject.
    /// </summary>
    [RequireComponent(typeof(BattleManagerCenter))]
    [RequireComponent(typeof(Battle_Action_Manager))]
    public class BattleScenes : MonoBehaviour
    {
        [SerializeField]
        public SpriteRenderer Scenes_BG;
        public List<Battle_Position> battle_Positions;
        public List<Battle_Character> battle_CharactersList_Player;
        public List<Battle_Character> battle_CharactersList_Enemy;
        /// <summary>
        /// Read fresh on each access from the global character data, so it always reflects the
        /// current formation.
        /// </summary>
        public ZhenRongData ZhenRong => OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong;
        /// <summary>
        /// 位于Resources
        /// </summary>
        public Sprite LeiTai;
        public Sprite ShiLian;


        public void Initail()
        {
            // Positions are gathered from the children in hierarchy order; GetPosition later
            // matches them by Index and side.
            battle_Positions = new List<Battle_Position>(this.gameObject.transform.GetComponentsInChildren<Battle_Position>());
            battle_CharactersList_Player = new List<Battle_Character>();
            battle_CharactersList_Enemy = new List<Battle_Character>();
            for (int i = 0; i < 5; i++)
            {
                // Each slot comes from the same resource, five per side. The manager indexes these
                // lists by formation position.
                battle_CharactersList_Player.Add(ResourcesManager.Instance.Load<Battle_Character>("Battle_Character_go"));
            }

            for (int i = 0; i < 5; i++)
            {
                battle_CharactersList_Enemy.Add(ResourcesManager.Instance.Load<Battle_Character>("Battle_Character_go"));
            }

            // Each slot is told its side, this scene and its index from 0 to 4.
            for (int i = 0; i < 5; i++)
            {
                battle_CharactersList_Player[i].InitailPosition(Character_BattleType.Player, this, i);
            }

            for (int i = 0; i < 5; i++)
            {
                battle_CharactersList_Enemy[i].InitailPosition(Character_BattleType.Enemy, this, i);

            }

        }

        public void SetBackGround()
        {
            Scenes_BG.sprite = ZhenRong.GetMapData.Map_Pic;
        }

        public void SetBackGround_LeiTai()
        {
            Scenes_BG.sprite = LeiTai;
        }

        public void SetBackGround_ShiLian()
        {
            Scenes_BG.sprite = ShiLian;
        }

        /// <summary>
        /// Returns the first marker with a matching index and side. If there is none, it logs a
        /// message and returns null, so callers must handle null.
        /// </summary>
        public Battle_Position GetPosition(int Index, Character_BattleType character_BattleType)
        {
            foreach (Battle_Position battle_Position in battle_Positions)
            {
                if (battle_Position.Index == Index
                    && battle_Position.Character_BattleType == character_BattleType)
                {
                    return battle_Position;
                }
            }

            Debug.Log("位置出错");

            return null;
        }

        /// <summary>
        /// Called from BattleManagerCenter.Stop. It assumes Initail has filled both lists.
        /// </summary>
        internal void StopAll()
        {
            foreach (Battle_Character battle_Character in battle_CharactersList_Player)
            {
                battle_Character.Stop();
            }

            foreach (Battle_Character battle_Character in battle_CharactersList_Enemy)
            {
                battle_Character.Stop();
            }
        }

        public void SetDropProp(List<PropRecorder> DropProp)
        {

        }
    }
}
