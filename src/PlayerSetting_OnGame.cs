/*
 * Serialisable set of per-game toggles and numeric thresholds, with defaults assigned in the
 * constructor.
 */
using UnityEngine;
namespace SyviTec
{
    [System.Serializable]
    public class PlayerSetting_OnGame
    {
        public bool AutoTiaoZhan;
        public bool AutoXuanShang;
        public bool AutoWorldBoss;
        public bool AutoMake;
        public bool OpenAutoRongLian_LowerPinZhi;
        public int Auto_RongLian_Lower_PinZhi;
        public bool OpenAutoRongLian_LowerLevel;
        public int LowerLevel;
        public bool TiaoGuoChouJiangAnim;

        /// <summary>
        /// LowerLevel and Auto_RongLian_Lower_PinZhi start at 1 with the PinZhi toggle on; every
        /// other bool stays false.
        /// </summary>
        public PlayerSetting_OnGame()
        {
            LowerLevel = 1;
            Auto_RongLian_Lower_PinZhi = 1;
            OpenAutoRongLian_LowerPinZhi = true;
            OpenAutoRongLian_LowerLevel = false;
        }
    }
}
