/*
 * Declares an empty singleton component with no members of its own.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.KeJinSystem;

namespace SyviTec.BattleSystem
{
    public class BattleScenesManager : MonoSingleton<BattleScenesManager>
    {
    }
}
