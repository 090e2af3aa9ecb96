/*
 * A single audio hub that keeps one instance across scenes. It plays named effects from
 * skillAudiosList through three routes and cycles background music. Each effect lookup takes the
 * first entry with a matching name; an unknown name plays nothing. Volume settings live in
 * PlayerPrefs and are applied to their AudioSource when set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FrameWorkHelper
{
    [RequireComponent(typeof(AudioSource))]
    public class SoundPlayerManager : MonoSingleton<SoundPlayerManager>
    {
        [SerializeField]
        private List<SkillAudio> skillAudiosList;

        [SerializeField]
        private List<BGM> BGMList;

        private int BGMIndex;

        public AudioSource BGMPlayer;

        public AudioSource AtSameTimePlayAudio;

        public AudioSource BattleAudio;

        /// <summary>
        /// 背景音乐音量
        /// </summary>
        public static float BGMVolume
        {
            // The saved value defaults to 0.5. The player runs at 0.3 of it, as in PlayRandomBGM.
            get => PlayerPrefs.GetFloat("BGMVolume", 0.5f);
            set
            {
                PlayerPrefs.SetFloat("BGMVolume", value);
                MonoSingleton<SoundPlayerManager>.Instance.BGMPlayer.volume = 0.3f * value;
            }
        }

        /// <summary>
        /// 战斗音效音量
        /// </summary>
        public static float BattleSound
        {
            // Defaults to 0.3. The setter applies 0.2 of it to the source, while PlayBattleAfxSelf
            // multiplies the clip volume by the raw value.
            get => PlayerPrefs.GetFloat("BAttleSound", 0.3f);
            set
            {
                PlayerPrefs.SetFloat("BAttleSound", value);
                MonoSingleton<SoundPlayerManager>.Instance.BattleAudio.volume = value * 0.2f;
            }
        }

        public void PlayAnotherAfx(string SfxName)
        {
            foreach (var skillAudio in skillAudiosList)
            {
                if (skillAudio.name == SfxName)
                {
                    PlayAnotherAfxSelf(skillAudio.AudioClip, skillAudio.Volume);
                    break;
                }
            }
        }

        private void PlayAnotherAfxSelf(AudioClip audioClip, float volume)
        {
            // All calls share one AudioSource, so a new effect replaces any effect still playing
            // on it.
            AtSameTimePlayAudio.clip = audioClip;
            AtSameTimePlayAudio.volume = volume * NGUITools.soundVolume;
            AtSameTimePlayAudio.Play();
        }

        public void PlayBattlefx(string SfxName)
        {
            foreach (var skillAudio in skillAudiosList)
            {
                if (skillAudio.name == SfxName)
                {
                    PlayBattleAfxSelf(skillAudio.AudioClip, skillAudio.Volume);
                    break;
                }
            }
        }

        private void PlayBattleAfxSelf(AudioClip audioClip, float volume)
        {
            // Stops the previous battle sound so only one plays at a time.
            BattleAudio.Stop();
            BattleAudio.clip = audioClip;
            BattleAudio.volume = volume * BattleSound;
            BattleAudio.Play();
        }

        private void Awake()
        {
            // 场景中已有其他实例时销毁自身
            foreach (var manager in FindObjectsOfType<SoundPlayerManager>())
            {
                // If FindObjectsOfType returns any other instance, this object is destroyed and
                // the rest of the setup is skipped.
                if (manager != this)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            DontDestroyOnLoad(this);
            BGMPlayer = BGMPlayer.GetComponent<AudioSource>();
            BGMIndex = 0;
            PlayRandomBGM();
            StartCoroutine(PlayBGM());
        }

        public void PlaySfx(string AudioName)
        {
            foreach (var skillAudio in skillAudiosList)
            {
                if (skillAudio.name == AudioName)
                {
                    // Runs through the PlaySound coroutine so the entry's delay is honoured.
                    StartCoroutine(PlaySound(skillAudio.delay, skillAudio.AudioClip, skillAudio.Volume));
                    break;
                }
            }
        }

        public void PlayRandomBGM()
        {
            if (BGMList == null || BGMList.Count < 1)
            {
                return;
            }
            // Steps to the next index, not a random one, and wraps around. Since Awake sets the
            // index to 0, the first track played is index 1 when there are two or more. With 3
            // tracks the order is 1, 2, 0.
            BGMIndex = (BGMIndex + 1) % BGMList.Count;
            BGMPlayer.clip = BGMList[BGMIndex].Music;
            BGMPlayer.volume = BGMVolume * 0.3f;
            // A muted player keeps the new clip but is not started.
            if (!BGMPlayer.mute)
            {
                BGMPlayer.Play();
            }
        }

        public IEnumerator PlaySound(float Delay, AudioClip audioClip, float volume = 1f)
        {
            yield return new WaitForSeconds(Delay);
            NGUITools.PlaySound(audioClip, volume);
        }

        public IEnumerator PlayBGM()
        {
            if (BGMList == null || BGMList.Count < 1)
            {
                yield break;
            }
            while (true)
            {
                // Polling every 5 seconds can leave up to 5 seconds of silence between tracks.
                yield return new WaitForSeconds(5f);
                // 当前音乐播放完毕后切换下一首
                if (!BGMPlayer.isPlaying)
                {
                    PlayRandomBGM();
                }
            }
        }

        private void OnDisable()
        {
            // Stops the music polling coroutine and any delayed effects still waiting.
            StopAllCoroutines();
        }
    }
}
