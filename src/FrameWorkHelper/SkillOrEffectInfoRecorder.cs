/*
 * Inspector data for sound. SoundPlayerManager finds a SkillAudio by exact name match and uses its
 * delay only in PlaySfx, and it cycles through the BGM entries as background music.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using FrameWorkHelper;

namespace FrameWorkHelper
{
    // 技能音效
    [Serializable]
    public class SkillAudio
    {
        public string name;               // 技能名
        public float delay;               // 技能播放延迟
        public AudioClip AudioClip;             // 音频
        public float Volume = 1f;         // 音量
    }

    // 背景/战斗音乐
    [Serializable]
    public class BGM
    {
        public string name;        // 音乐名
        public AudioClip Music;       // 音频
    }
}
