/*
 * Shows one enemy's TuJian record and lets the player level it up. SetThis looks up the record in
 * Cha_Dic[1] and the preset in EnemyDic by the same ID. RefreshData then writes all labels and the
 * exp bar. The level-up button runs Lv, which changes records and calls RefreshData again. Holding
 * Left Control turns the button into a level-up pass over every record in Cha_Dic[1]. SetThis must
 * be called before the button is used, since Lv and RefreshData read Cur_TuJian and Enemy_Preset.
 */
using FrameWorkHelper;
using OverAllData_Controller;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIBlock_TuJianInfo : MonoBehaviour
    {
        /// <summary>
        /// 一进入这个模块就赋值的ID
        /// </summary>
        int EnemyID;
        /// <summary>
        /// 当前敌人图鉴数据
        /// </summary>
        TuJianData_Record Cur_TuJian;
        /// <summary>
        /// 当前图鉴预设
        /// </summary>
        PresetEnemy Enemy_Preset;
        [SerializeField]
        UILabel Enemy_Name;

        [SerializeField]
        UILabel Enemy_Lv;
        [SerializeField]
        UILabel Enemy_PinZhi;

        [SerializeField]
        UILabel Property_ATK;
        [SerializeField]
        UILabel Property_DEF;
        [SerializeField]
        UILabel Property_IG;
        [SerializeField]
        UILabel Property_HP;

        [SerializeField]
        UILabel Effect;

        [SerializeField]
        UIFrame_Sprite_Fill FillExp;
        [SerializeField]
        UILabel EXp;
        [SerializeField]
        GameObject LevelUpButton;
        [SerializeField]
        GameObject RedPoint;

        /// <summary>
        /// Hooked in Awake, so the handler exists before SetThis is ever called.
        /// </summary>
        private void Awake()
        {
            UIEventListener.Get(LevelUpButton.gameObject).onClick = (a) => { Lv(); };
        }

        /// <summary>
        /// Without Left Control, levels the shown record once; with it, levels every record as far
        /// as its exp allows.
        /// </summary>
        void Lv()
        {
            if (!Input.GetKey(KeyCode.LeftControl))
            {
                // Not enough exp for the next level: error sound and tip, no change.
                if (Cur_TuJian.CurEXp < Cur_TuJian.GetLevlUPRemand())
                {
                    MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_22");
                    return;
                }
                // Only NGUI touch ID -1, the left mouse button, levels up; other inputs pass the
                // exp check but change nothing.
                if (UICamera.currentTouchID == -1)
                {
                    MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
                    Cur_TuJian.LevelUp();
                    RefreshData();
                }
            }
            else
            {
                // Set once any record anywhere levels up; it picks between the success sound and
                // the error tip.
                bool CanLevelUP = false;
                for (int i = 0; i < OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList.Count; i++)
                {
                    var Cur = OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList[i];
                    // GetLevlUPRemand is re-read after each LevelUp, so a record keeps leveling
                    // while its exp still covers the next requirement; this branch has no touch-ID
                    // check.
                    while (Cur.CurEXp >= Cur.GetLevlUPRemand())
                    {
                        CanLevelUP = true;
                        Cur.LevelUp();
                    }
                }
                if (CanLevelUP)
                {
                    // Only the shown record is redrawn, though others may have changed too.
                    RefreshData();
                    MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
                }
                if (!CanLevelUP)
                {
                    MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_22");
                }
            }
        }

        /// <summary>
        /// Same checks as the single-level path of Lv, but loops LevelUp until the exp no longer
        /// covers the requirement, then redraws once.
        /// </summary>
        void AutoLv()
        {
            if (Cur_TuJian.CurEXp < Cur_TuJian.GetLevlUPRemand())
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_22");
                return;
            }
            if (UICamera.currentTouchID == -1)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
                while (Cur_TuJian.CurEXp >= Cur_TuJian.GetLevlUPRemand())
                {
                    Cur_TuJian.LevelUp();
                }
                RefreshData();
            }
        }

        /// <summary>
        /// 赋值一个ID
        /// </summary>
        /// <param name="ID"></param>
        public void SetThis(int ID)
        {
            EnemyID = ID;
            Cur_TuJian = OverAllData_Controller.Cha_Dic[1].GetTuJian(EnemyID);
            Enemy_Preset = ConfigDataControllerCenter.Instance.EnemyDic[ID];
            RefreshData();
        }

        void RefreshData()
        {
            Enemy_Name.text = Enemy_Preset.Name;
            Enemy_Lv.text = string.Format("Lv.{0}", Cur_TuJian.Level);
            // The quality text key is built from the preset's PinZhi; PinZhi 3 gives
            // "Enemy_PinZhi_3", which TextHelper.GetTureText then resolves.
            Enemy_PinZhi.text = TextHelper.GetTureText(string.Format("Enemy_PinZhi_{0}", Enemy_Preset.PinZhi));
            Property_ATK.text = (Cur_TuJian.GetPropertyValue(PropertyTypeEnum.ATK).TranslateNumsToSuoXie()).ToString();
            Property_DEF.text = (Cur_TuJian.GetPropertyValue(PropertyTypeEnum.DEF).TranslateNumsToSuoXie()).ToString();
            Property_HP.text = (Cur_TuJian.GetPropertyValue(PropertyTypeEnum.HP).TranslateNumsToSuoXie()).ToString();
            Property_IG.text = (Cur_TuJian.GetPropertyValue(PropertyTypeEnum.Igonore_DEF).TranslateNumsToSuoXie()).ToString();
            // The effect text comes from the entry record's reflection object, asked to describe
            // that same record.
            string _Text = Enemy_Preset.EntryRecord.GetReflection().ReturnEntryDescription(Enemy_Preset.EntryRecord);
            Effect.text = _Text;
            // The fill is current exp over the requirement for the next level.
            FillExp.SetFillAmount(Cur_TuJian.CurEXp / Cur_TuJian.GetLevlUPRemand());
            // The long casts drop any fractional part, so exp of 37.9 with a requirement of 120
            // shows as "37/120".
            EXp.text = string.Format("{0}/{1}", (long)Cur_TuJian.CurEXp, (long)Cur_TuJian.GetLevlUPRemand());

        }
        private void Update()
        {
            if (RedPoint != null)
            {
                // Re-checked every frame against the shown record, so the red point follows exp
                // changes without a refresh call.
                RedPoint.gameObject.SetActive(Tips_Check_Function.CheckTuJianCanLevel(Cur_TuJian));
            }
        }
    }
}
