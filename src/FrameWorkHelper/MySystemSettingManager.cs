/*
 * Keeps the player's settings as one PlayerSettingData object in a static field, reads it from a
 * settings file and writes it back. The static constructor and the property getter both load it;
 * when the file is missing, defaults are created and written before reading. The file text goes to
 * AnalaseToPlayerSetting, which expects a type-name line followed by JSON lines.
 * PlayerSettingData's change methods apply a value (reloading the text table, or switching screen
 * mode and resolution through ResolutionManager) and then call PlayerSetting.SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

using UI.FrameWork;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.UI;

namespace FrameWorkHelper
{
    public static class PlayerSetting
    {
        /// <summary>
        /// Shared by the property, SaveToFile and the parse callback; the callback replaces it on
        /// each line it parses.
        /// </summary>
        private static PlayerSettingData _playerSettingData;
        public static PlayerSettingData PlayerSettingDataObject
        {
            get
            {
                // When the field is empty, one more load is tried and then defaults are used, so
                // the getter never returns null.
                if (_playerSettingData == null)
                {
                    LoadFormFile();
                }
                if (_playerSettingData == null)
                {
                    _playerSettingData = new PlayerSettingData();
                }
                return _playerSettingData;
            }
            set
            {
                if (_playerSettingData == null)
                {
                    _playerSettingData = new PlayerSettingData();
                }
                _playerSettingData = value;
            }
        }
        /// <summary>
        /// Runs before first use. TextHelper's static constructor reads the language through this
        /// class, so settings are loaded before a language file is picked.
        /// </summary>
        static PlayerSetting()
        {
            LoadFormFile();
        }
        public static void SaveToFile()
        {
            string path = ConfigurationReader.GetMuLuPath("PlayerSettingData.Setting");
            // A null field is replaced with defaults first, so something is written even before
            // any load.
            if (_playerSettingData == null)
            {
                _playerSettingData = new PlayerSettingData();
            }
            List<PlayerSettingData> _playerSettingDatas = new List<PlayerSettingData>();
            // The settings are passed to ConfigurationReader.SaveConfigDataFormList as a
            // one-element list.
            _playerSettingDatas.Add(_playerSettingData);
            ConfigurationReader.SaveConfigDataFormList(_playerSettingDatas, path);
        }
        public static void LoadFormFile()
        {
            string _path = Application.persistentDataPath;
            // Creates Application.persistentDataPath when it is absent, before the settings path
            // is built and checked.
            if (!Directory.Exists(_path))
            {
                Directory.CreateDirectory(_path);
            }
            _path = ConfigurationReader.GetMuLuPath("PlayerSettingData.Setting");//拼接完整路径
            // With no file yet, defaults are set and written first, so the load below finds a file
            // and a new install starts from the constructor's values.
            if (!File.Exists(_path))
            {
                _playerSettingData = new PlayerSettingData();
                SaveToFile();
            }
            // The file text comes back through AnalaseToPlayerSetting; if no line parses, the
            // field keeps what it held before.
            ConfigurationReader.LoadSystemFile(_path, AnalaseToPlayerSetting, 10);
        }
        /// <summary>
        /// Reads the text line by line. A line starting with "FrameWorkHelper." names the type for
        /// the lines after it. Every other line is deserialized by JsonUtility into that type, and
        /// each success replaces the current settings, so the last valid line wins. Example: a
        /// "FrameWorkHelper.PlayerSettingData" line followed by one JSON line makes that object the
        /// settings.
        /// </summary>
        public static void AnalaseToPlayerSetting(string obj)
        {
            Type _type = null;
            using (StringReader reader = new StringReader(obj))
            {
                string _luLen;
                while ((_luLen = reader.ReadLine()) != null)//一行行读取
                {
                    if (_luLen.StartsWith("FrameWorkHelper."))
                    {
                        // The resolved type stays in effect until the next type line.
                        _type = Type.GetType(_luLen);
                        continue;
                    }
                    try
                    {
                        // The as cast yields null when the resolved type is not PlayerSettingData;
                        // that null is stored, and the getter later substitutes defaults.
                        PlayerSettingData _data = JsonUtility.FromJson(_luLen, _type) as PlayerSettingData;
                        _playerSettingData = _data;
                    }
                    catch (Exception)
                    {
                        // A line that throws is logged and skipped, and parsing continues with the
                        // next line.
                        Debug.Log(_luLen);
                    }
                }
            }
        }
    }
    /// <summary>
    /// JsonUtility stores enums as integers, so reordering members changes how saved settings read
    /// back.
    /// </summary>
    [Serializable]
    public enum LanguageSetting
    {
        简体中文,
        繁体中文,

    }
    /// <summary>
    /// 平面设置.全屏还是窗口
    /// </summary>
    [Serializable]
    public enum PingMuSetting
    {
        /// <summary>
        /// ReBackPingMu treats 全屏 as fullscreen and every other value as windowed.
        /// </summary>
        全屏,
        窗口
    }
    /// <summary>
    /// 分辨率设置
    /// </summary>
    [Serializable]
    public enum Resolution
    {
        /// <summary>
        /// ReBackPingMu maps each member to the pixel size written in its name.
        /// </summary>
        R1920x1080,
        R2560x1440,
        R1366x768,
        R1600x900,
        R1280x720,
        R1024x576,

    }
    /// <summary>
    /// 玩家设置数据
    /// </summary>
    [System.Serializable]
    public class PlayerSettingData
    {
        /// <summary>
        /// 当前玩家语言
        /// </summary>
        public LanguageSetting Currentlanguage;
        /// <summary>
        /// 是否自动应战
        /// </summary>
        public bool AutoTiaoZhan;
        /// <summary>
        /// 是否自动悬赏寻宝
        /// </summary>
        public bool AutoXuanShang;
        /// <summary>
        /// 自动世界BOSS
        /// </summary>
        public bool AutoWorldBoss;
        /// <summary>
        /// 自动制作
        /// </summary>
        public bool AutoMake;
        /// <summary>
        /// 自动升级
        /// </summary>
        public bool AutoLV_Qd;
        /// <summary>
        /// 自动融炼   是-或-否
        /// </summary>
        public bool OpenAutoRongLian_LowerPinZhi;
        /// <summary>
        /// 低于该品质装备自动炼入化气符文
        /// </summary>
        public int Auto_RongLian_Lower_PinZhi;
        /// <summary>
        /// 自动融炼   是-或-否
        /// </summary>
        public bool OpenAutoRongLian_LowerLevel;
        /// <summary>
        /// 低于等级的装备会自动融入兵魂
        /// </summary>
        public int LowerLevel;
        /// <summary>
        /// 跳过抽奖动画
        /// </summary>
        public bool TiaoGuoChouJiangAnim;
        /// <summary>
        /// 回合药开关
        /// </summary>
        public bool HouHuiYao;
        /// <summary>
        /// 老版剑开关
        /// </summary>
        public bool LaoBanJian;
        /// <summary>
        /// 不再展示获得道具
        /// </summary>
        public bool DonShowTips;
        /// <summary>
        /// 是否自动存档
        /// </summary>
        public bool SaveAuto;
        /// <summary>
        /// 是否自动领取每日任务
        /// </summary>
        public bool TaskAuto;
        /// <summary>
        /// 平面设置
        /// </summary>
        public PingMuSetting PingMu;
        /// <summary>
        /// 分辨率设置
        /// </summary>
        public Resolution FenBianLv;
        /// <summary>
        /// 已通关点数
        /// </summary>
        public long TongGuanDianShu;
        /// <summary>
        /// 购买过的通关状态
        /// </summary>
        public List<int> _buyTongGuanIndex;
        /// <summary>
        /// 不要显示任务提示
        /// </summary>  
        public bool DontShowTaskTips;
        /// <summary>
        /// 自动获得扫荡内有的物品
        /// </summary>
        public bool AutoGetSaoDangProp;
        /// <summary>
        /// 自动刷新物品
        /// </summary>
        public bool AutoRefreProp;
        /// <summary>
        /// 自动融炼 / 精炼  开关
        /// </summary>
        public bool AutoRongLian;
        /// <summary>
        /// 兑换码
        /// </summary>
        public List<string> DuiHuanMa;
        public bool DontShowTanChuang;
        /// <summary>
        /// 刷新品质总开关
        /// </summary>
        public bool RefrePinZhi;
        public TuPoPinZhi TuPoPinZhi;
        /// <summary>
        /// 刷新属性总开关
        /// </summary>
        public bool RefrepProperty;
        /// <summary>
        /// 选择的属性是什么
        /// </summary>
        public PropertyTypeEnum ChooseProperty;
        public bool DontGetHuiShouTask;
        /// <summary>
        /// 自动使用三味真火符
        /// </summary>
        public bool AutoSanWeiZhenHuo;

        public bool AutoZhenYing;

        public bool AutoNext_XunBao;

        public bool LianXuStrength_ShenBing;
        public bool AutoShiLianBattle;
        public bool AutoBuChongPiLao;
        public bool StopWhenShiLianDefend;
        public bool HideYuanBaoGet;
        public bool AutoPoJing;
        public bool AutoPoXian;
        /// <summary>
        /// Fields not set here start as false, zero or the first enum member: language 简体中文, 全屏 and
        /// R1920x1080. DuiHuanMa stays null until GetDuiHuanma creates it.
        /// </summary>
        public PlayerSettingData()
        {
            LowerLevel = 1;
            Auto_RongLian_Lower_PinZhi = 1;
            OpenAutoRongLian_LowerPinZhi = true;
            OpenAutoRongLian_LowerLevel = false;
            SaveAuto = true;
            _buyTongGuanIndex = new List<int>();
            RefrePinZhi = true;
        }
        /// <summary>
        /// 更改语言
        /// </summary>
        /// <param name="languageSetting"></param>
        public void ChangeLanguage(LanguageSetting languageSetting)
        {
            // Only an actual change reloads the text table and refreshes collected labels; the
            // file is saved either way.
            if (languageSetting != Currentlanguage)
            {
                Currentlanguage = languageSetting;
                // Must follow the assignment above, since SetLanguage picks its file from
                // Currentlanguage.
                TextHelper.SetLanguage();
                MonoSingleton<Text_Manager>.Instance.Refresh();
            }
            PlayerSetting.SaveToFile();
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="pingMuSetting"></param>
        public void SettingPingMu(PingMuSetting pingMuSetting)
        {
            // Stored before ReBackPingMu because that method reads both PingMu and FenBianLv from
            // these fields; SettingRes uses the same order.
            PingMu = pingMuSetting;
            ReBackPingMu();
            PlayerSetting.SaveToFile();
        }
        public void SettingRes(Resolution resolution)
        {
            FenBianLv = resolution;
            ReBackPingMu();
            PlayerSetting.SaveToFile();
        }

        /// <summary>
        /// Example: R1366x768 with 窗口 calls SetResolution(1366, 768, false). ResolutionManager
        /// skips the change when the screen already matches.
        /// </summary>
        public void ReBackPingMu()
        {
            bool _MingXiaService = PingMu == PingMuSetting.全屏 ? true : false;
            switch (FenBianLv)
            {
                case Resolution.R1920x1080:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(1920, 1080, _MingXiaService);


                    break;
                case Resolution.R2560x1440:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(2560, 1440, _MingXiaService);

                    break;
                case Resolution.R1366x768:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(1366, 768, _MingXiaService);


                    break;
                case Resolution.R1600x900:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(1600, 900, _MingXiaService);
                    break;
                case Resolution.R1280x720:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(1280, 720, _MingXiaService);
                    break;
                case Resolution.R1024x576:

                    MonoSingleton<ResolutionManager>.Instance.SetResolution(1024, 576, _MingXiaService);
                    break;
                // A stored integer outside the enum matches no case and leaves the screen as it
                // is.
                default:
                    break;
            }
        }
        /// <summary>
        /// 通关点数购买状态记录
        /// </summary>
        public List<int> BuyTongGuanIndex
        {
            get
            {
                // Created on demand so callers can add to it without a null check.
                if (_buyTongGuanIndex == null)
                {
                    _buyTongGuanIndex = new List<int>();
                }
                return _buyTongGuanIndex;
            }
            set
            {
                if (_buyTongGuanIndex == null)
                {
                    _buyTongGuanIndex = new List<int>();
                }
                _buyTongGuanIndex = value;
            }
        }
        /// <summary>
        /// 返回兑换码的集合
        /// </summary>
        /// <returns></returns>
        public List<string> GetDuiHuanma()
        {
            // Created here because the constructor leaves DuiHuanMa null.
            if (DuiHuanMa == null)
            {
                DuiHuanMa = new List<string>();
            }
            return DuiHuanMa;
        }
        /// <summary>
        /// 添加兑换码
        /// </summary>
        /// <param name="temp"></param>
        public void AddDuiHuanMa(string temp)
        {
            // Called for its side effect: afterwards DuiHuanMa is not null.
            GetDuiHuanma();
            // Codes pass through TrimAndLowerABC before both the check and the add, so duplicates
            // are judged on that form. The file is written only when a code is new.
            if (!DuiHuanMa.Contains(temp.TrimAndLowerABC()))
            {
                DuiHuanMa.Add(temp.TrimAndLowerABC());
                PlayerSetting.SaveToFile();
            }
        }
    }
}
