/*
 * Marks a battle slot with its Index and the side it belongs to.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    public class Battle_Position : MonoBehaviour
    {
        public int Index;
        public Character_BattleType Character_BattleType;
    }
}
