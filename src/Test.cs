/*
 * Developer component whose Update polls key presses and, on each press, changes the live save
 * data held in OverAllData_Controller or calls a private helper. It reads and writes the static
 * dictionaries and GameRecorder directly, so a game must already be created or loaded, and
 * character 1 must exist for several keys. The lower part holds level-experience sums in loop and
 * closed form, a method that compares two of them, and a piecewise value curve with a formatter
 * for large numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;
using System.Linq;
using UnityEngine.U2D;
using SyviTec;
using SyviTec.TaskSystem;
using System;
using DigitalRubyShared;
using SyviTec.JingJiSystem;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;
using UnityEngine.UI;
using SyviTec.Plot;
using Steamworks;
using SyviTec.ChapterSystem;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.ShopSystem;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.UI;
using SyviTec.ChouJiangSystem;

namespace SyviTec
{
public class Test : MonoBehaviour
{
    /// <summary>
    /// Logs a fixed message once when the component starts.
    /// </summary>
    void Start()
    {
        Debug.Log("测试未关闭");
    }

    /// <summary>
    /// GetKeyDown is true only in the frame the key goes down, so each press applies its change
    /// once rather than in every frame the key is held.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            AddAllProp(500000000);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            // The literal 10000000000 exceeds int range, so it is typed long.
            OverAllData_Controller.GameRecorder.ChangeAssset(AssetType.Money, 10000000000,true);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu += 100;
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            OverAllData_Controller.GameRecorder.RefreshChouJiang();
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            OverAllData_Controller.GameRecorder.CurYuLingShiLv += 100;
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            // Halves game speed; nothing in this class sets it back to 1.
            Time.timeScale = 0.5f;
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            TestZhuanSheng();
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel+= 10000000;
        }


        if (Input.GetKeyDown(KeyCode.W))
        {
            OverAllData_Controller.GameRecorder.RefreStoreZheKou(false);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            检测炼器品质();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            升级炼器等级();
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            开启物品栏();
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            重置玩家数据();
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            TestEXp();
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
           LVLV();
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
           Wing(500000000);
        }

        if (Input.GetKeyDown(KeyCode.T))
        {

            OverAllData_Controller.GameRecorder.GetShiLianManager().JinDu += 10000;
        }

        if (Input.GetKeyDown(KeyCode.Y))
        {

            tESTlvexp();
        }

    }

    /// <summary>
    /// Adds aa to CurRound of every map recorded in MapDic; maps not yet created through
    /// GetMapRecorder are untouched.
    /// </summary>
    void 地图等级(int aa)
    {
        foreach (MapRecorder mapRecorder in OverAllData_Controller.MapDic.Values)
        {
            mapRecorder.CurRound += aa;
        }
    }

    /// <summary>
    /// Because i is an int, overload resolution picks the int versions of both methods, so this
    /// compares the two int loops and not the long closed form. It logs one line for each level
    /// from 1 to 99.
    /// </summary>
    private void tESTlvexp()
    {
        Debug.Log("有测");
        for (int i = 1; i < 100; i++)
        {
            if (CulLevel_Up_Remand(i) == CulLevel_Up_Remand_1(i))
            {
                Debug.Log("相等");
            }
            else
            {
                Debug.Log("不相等");

            }
        }

    }


    /// <summary>
    /// Sums the cost ((ii / 10) + 1) * 20 over levels 0 to I-1, so the step grows by 20 every ten
    /// levels. I = 25 gives 10×20 + 10×40 + 5×60 = 900.
    /// </summary>
    public long CulLevel_Up_Remand(long I)
    {
        long Exp = 0;
        for (long ii = 0; ii < I; ii++)
        {
            Exp += ((ii / 10) + 1) * 20;
        }
        return Exp;
    }


    /// <summary>
    /// Closed form of the long loop: with Integer = I / 10 and Modulo = I % 10, the full decades
    /// sum to 100·Integer·(Integer+1), and the partial decade adds 20·(Integer+1) per level. I = 25
    /// gives 100·2·3 + 20·3·5 = 600 + 300 = 900, matching the loop; I ≤ 0 returns 0.
    /// </summary>
    public long CulLevel_Up_Remand_1(long I)
    {
        long Level = I;
        if (Level <= 0) return 0L;
        long Integer = Level / 10L;
        long Modulo = Level % 10L;
        return 100L * Integer * (Integer + 1L) + 20L * (Integer + 1L) * Modulo;
    }

    private void Wing(int Value)
    {
        foreach (WingRecord wingRecord in OverAllData_Controller.GameRecorder.GetWingData().wingRecords)
        {
            wingRecord.JieSuo = true;
            wingRecord.Level += Value;
        }
    }


    /// <summary>
    /// Raises CurYuLingShiLv by 500, adds 50000 to Cur_Level of every entry in SyviTec_Dic, and
    /// grants 5 of prop 163.
    /// </summary>
    private void TestZhuanSheng()
    {
        OverAllData_Controller.GameRecorder.CurYuLingShiLv += 500;
        foreach (var syvitec in OverAllData_Controller.SyviTec_Dic.Values)
        {

            syvitec.Cur_Level += 50000;
        }
        OverAllData_Controller.GameRecorder.ChangeProp(163, 5, true, true);
    }

    private void LVLV()
    {
        OverAllData_Controller.GameRecorder.CurYuLingShiLv += 5000;
    }


    private void TestEXp()
    {
        OverAllData_Controller.GameRecorder.GetXunBaoManager().Cur_TuLi += 100;

    }


    /// <summary>
    /// As written, aaa starts at 1 and is multiplied into each term, so every term is (i / 10 + 1)
    /// * 20.
    /// </summary>
    public int CulLevel_Up_Remand(int iii)
    {
        int _Remand_Exp = 0;
        for (int i = 0; i < iii; i++)
        {
            int aaa = 1;
            if (aaa > 1000)
            {
                aaa = (i - 900) / 100 + 1;
            }
            _Remand_Exp += (i / 10 + 1) * 20 * aaa;
        }
        return _Remand_Exp;
    }

    /// <summary>
    /// Int loop form of the same level sum; for large iii the int total can overflow where the long
    /// version would not.
    /// </summary>
    public int CulLevel_Up_Remand_1(int iii)
    {
        int _Remand_Exp = 0;
        for (int i = 0; i < iii; i++)
        {
            _Remand_Exp += (i / 10 + 1) * 20;

        }
        return _Remand_Exp;
    }




    /// <summary>
    /// Removes characters 2 to 34, then creates 29 NPCs with IDs 35 to 63, each with a level from 1
    /// to 100 that no other new NPC shares. The retry loop ends because at most 29 of the 100
    /// levels are taken. JingJi scores are then initialised again.
    /// </summary>
    private void 重置玩家数据()
    {
        for (int i = 2; i < 35; i++)
        {
            OverAllData_Controller.Cha_Dic.Remove(i);
        }
        List<int> Levels = new List<int>();
        for (int i = 35; i < 64; i++)
        {
            int Level = UnityEngine.Random.Range(1, 101);
            while (Levels.Contains(Level))
            {
                Level = UnityEngine.Random.Range(1, 101);
            }
            Levels.Add(Level);

            new Character_NPC(i, ConfigDataControllerCenter.Instance.GetRandomZhenRong().Index, Level, UnityEngine.Random.Range(100, 500));
        }


        JingJiHelper.JingJiJiFen_Inital();
    }

    /// <summary>
    /// Calls FinishLianQi 100 times for character 1.
    /// </summary>
    private void EquipMak()
    {
        for (int i = 0; i < 100; i++)
        {
            OverAllData_Controller.Cha_Dic[1].EquipManager.FinishLianQi(OverAllData_Controller.Cha_Dic[1]);
        }

    }

    /// <summary>
    /// Passes 60 * Min to AddTimer for every character, so 30 gives 1800.
    /// </summary>
    private void 成长30分钟(int Min)
    {
        Debug.Log(string.Format("成长{0}分钟", Min));
        foreach (Character_NPC character in OverAllData_Controller.Cha_Dic.Values)
        {
            character.AddTimer(60 * Min);
        }
    }

    private void 文字效果()
    {
        foreach (Battle_Character battle_Character in MonoSingleton<BattleManagerCenter>.Instance.battle_Characters_CurBattle)
        {
            battle_Character.battle_Character_Info.RecoveryHP(666666);
        }

    }

    /// <summary>
    /// Runs Check on every draw pool, then logs the pools grouped by Level 1 to 6. Each line shows
    /// the pool ID and every reward as name × count with Drop_Percent / 10; GetProp throws for a
    /// Prop_ID that is not loaded.
    /// </summary>
    private void 检测抽奖奖池()
    {
        foreach (ChouJiangData chouJiangData in CharacterHelper.ChouJiangDIc.Values)
        {
            chouJiangData.Check();
        }
        for (int i = 1; i < 7; i++)
        {
            foreach (ChouJiangData chouJiangData in CharacterHelper.ChouJiangDIc.Values)
            {
                if (chouJiangData.Level == i)
                {

                    string aa = string.Format("编号{0}--品质--{1}--", chouJiangData.ID, chouJiangData.Level);

                    foreach (Drop_Recorder drop_Recorder in chouJiangData.JiangChi)
                    {
                        aa += string.Format("{0}×{1}--{2}%", OverAllData_Controller.GetProp(drop_Recorder.Prop_ID).PropName, drop_Recorder.Prop_Nums, drop_Recorder.Drop_Percent / 10);
                    }
                    Debug.Log(aa);
                }
            }
        }
    }

    private void 开启战斗()
    {
        foreach (SyviTec_SettingData syviTec_SettingData in ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Values)
        {
            syviTec_SettingData.GenerateSyviTec_Cha(OverAllData_Controller.Cha_Dic[1]);
        }
        foreach (SyviTecRecord item in OverAllData_Controller.Cha_Dic[1].SyviTecID)
        {
        }
    }

    /// <summary>
    /// Generates a character for character 1 from every entry in YuLingIndex_Dic, then opens the
    /// UIPanel_BuZhen window.
    /// </summary>
    private void 布阵面板()
    {
        foreach (SyviTec_SettingData syviTec_SettingData in ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Values)
        {
            syviTec_SettingData.GenerateSyviTec_Cha(OverAllData_Controller.Cha_Dic[1]);
        }
        MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuZhen>().EnterThisPanel();
    }

    private void 开启物品栏()
    {
        OverAllData_Controller.GameRecorder.RefreStoreZheKou(false);
    }

    private void 升级炼器等级()
    {
        OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel += 1000000;
    }

    private void 检测炼器品质()
    {
        OverAllData_Controller.GameRecorder.CurYuLingShiLv += 10;
    }


    /// <summary>
    /// Adds v of every configured prop, then fixed extra amounts to several specific prop IDs. It
    /// also raises TongGuanDianShu by 10000 and calls SaveToFile so that this settings change is
    /// written out.
    /// </summary>
    private void AddAllProp(int v)
    {
        foreach (Prop prop in PropHelper.SettingProp_DIC.Values)
        {
            OverAllData_Controller.GameRecorder.ChangeProp(prop.ID, v,true,true);
        }
        Debug.Log("全道具+3");
        OverAllData_Controller.GameRecorder.ChangeProp(80, 100,true,true);
        OverAllData_Controller.GameRecorder.ChangeProp(84, 100000000,true,true);

        OverAllData_Controller.GameRecorder.ChangeProp(85, 1000,true,true);

        OverAllData_Controller.GameRecorder.ChangeProp(9, 10000,true,true);


        OverAllData_Controller.GameRecorder.ChangeProp(6, 10000,true,true);
        OverAllData_Controller.GameRecorder.ChangeProp(8, 100,true,true);

        OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu += 10000;
        PlayerSetting.SaveToFile();
    }

    void CheckEquipPercent()
    {
        Dictionary<int, EquipLevel_PercentTable> dic = PropHelper.equipLevel_PercentTables_dic;
    }



    /// <summary>
    /// Logs CalculateValue for inputs 50 to 10000 in steps of 50, 200 lines, each formatted by
    /// FormatResult.
    /// </summary>
    void Main()
    {
        for (int i = 50; i <= 10000; i += 50)
        {
            double result = CalculateValue(i);
            string formatted = FormatResult(result);
            Debug.Log($"{i} = {formatted}");
        }
    }

    /// <summary>
    /// Piecewise curve. From 1 to 100 the value is 90 + 10·input, so 50 gives 590. From 101 to 1000
    /// a base of 1090·1.5^(input/100 − 1) gains base/200 per unit past the hundred, so 250 gives
    /// 1635 + 50·8.175 = 2043.75. Input of 0 or less returns 0.
    /// </summary>
    static double CalculateValue(int input)
    {
        if (input >= 1 && input <= 100)
            return 90 + input * 10;
        if (input > 100 && input <= 1000)
        {
            int breakthroughStage = input / 100;
            double baseValue = 1090 * Math.Pow(1.5, breakthroughStage - 1);
            int remainder = input % 100;
            return remainder == 0
                ? baseValue
                : baseValue + remainder * (baseValue / 200);
        }
        // The base 41903 sits next to the middle branch's value at 1000 (1090·1.5^9 ≈ 41903.3).
        // Each thousand doubles the base and adds a share for the remainder, so 2500 gives 83806 +
        // 41903 = 125709.
        if (input > 1000)
        {
            int stage = input / 1000;
            double baseValue = 41903 * Math.Pow(2, stage - 1);
            int remainder = input % 1000;
            return baseValue + baseValue * remainder / 1000;
        }
        return 0;
    }


    /// <summary>
    /// Values from 1e9 are shown in units of 1e8, and values from 1e5 in units of 1e4, truncated by
    /// the int cast, so 125709 gives 12万. Values between 1e8 and 1e9 still use the 万 form, so 5e8
    /// gives 50000万.
    /// </summary>
    static string FormatResult(double result)
    {
        if (result >= 1e9)
            return $"{(int)(result / 1e8)}亿";
        if (result >= 1e5)
            return $"{(int)(result / 1e4)}万";
        return result.ToString();
    }
}
}
