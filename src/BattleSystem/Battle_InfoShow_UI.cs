/*
 * Drives the overhead battle display for one character: UIFollowTarget keeps the widget over the
 * character, HUDText pops floating text and numbers, and the Blood, Blood_Back, NuQi and HuDun
 * sprites plus a grid of state icons show its condition. Initail must run first, because it wires
 * the follow target and stores the Battle_Character that RefreBloodAndNuQi and RefreshEntry read
 * from. ShowString and ShowRecovery both go through ChangeHudShowStringType, which recolours the
 * shared HUDText gradient, so the last style chosen stays in force until the next popup. Bar
 * changes go through SetUISpriteFillAnim, which starts a coroutine that eases one sprite's fill
 * toward its new value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.UI;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Battle_InfoShow_UI : MonoBehaviour
    {
        [Header("主要组件")]
        private UIFollowTarget _uIFollowTarget;
        private HUDText _hUDText;
        ShowStringType _currentShowStringType;
        public DeadLabel deadLabel;
        [Header("血条和怒气")]
        [SerializeField] Battle_Character Battle_Character;
        [SerializeField] UISprite Blood;
        [SerializeField] UISprite Blood_Back;
        [SerializeField] UISprite NuQi;
        [SerializeField] UISprite HuDun;

        List<UIFrame_StateEntryShow> uIFrame_StateEntryShowsList;
        [SerializeField] UIGrid EntryFrame_MTF;

        private float Timer_HuiFu;

        [SerializeField] float Duration = 0.5f;
        void Awake()
        {
            // Both components are looked up on this same GameObject, and later calls use these
            // cached references.
            _uIFollowTarget = GetComponent<UIFollowTarget>();
            _hUDText = GetComponent<HUDText>();
            _currentShowStringType = ShowStringType.normal;
        }


        /// <summary>
        /// Shows the widget and binds it to a character. TargetPoint is reset to its parent's
        /// origin first, so characters that are not Character_Enemy end up with no Y offset; only
        /// an enemy is then raised by its OffsetY.
        /// </summary>
        public void Initail(Transform TargetPoint, Camera GameCamera, Camera UIcamera, Battle_Character battle_Character)
        {
            gameObject.SetActive(true);
            TargetPoint.localPosition = Vector3.zero;


            // 检查 battle_Character.cur_character 是否为 Character_Enemy 类型
            if (battle_Character.Cur_Character != null)
            {
                if (battle_Character.Cur_Character is Character_Enemy enemy_character)
                {
                    // 将 Y 轴偏移量设置为 enemy_character 的 OffsetY 值
                    TargetPoint.localPosition = new Vector3(0, enemy_character.OffsetY, 0);
                }
            }


            // The follow target gets both cameras: the game camera to locate the target in the
            // world and the UI camera to place the widget.
            _uIFollowTarget.target = TargetPoint;
            _uIFollowTarget.gameCamera = GameCamera;
            _uIFollowTarget.uiCamera = UIcamera;
            deadLabel.Hide();
            this.Battle_Character = battle_Character;
            // Player characters get a green Blood bar (104, 230, 41 out of 255), and every other
            // battle type gets a red one (255, 64, 64).
            if (battle_Character.Cur_BattleType == Character_BattleType.Player)
            {

                Blood.color = new Color(104f / 255f, 230f / 255f, 41f / 255f, 255f / 255f);
            }
            else
            {
                Blood.color = new Color(1, 64f / 255f, 64f / 255f, 255f / 255f);
            }



        }

        /// <summary>
        /// 显示伤害字符，Content是需要显示的字符或者数字，StayTime是伤害字符停留在屏幕中央的时间
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="StayTime"></param>
        public void ShowString(string Content, float StayTime = 0f,
            ShowStringType showStringType = ShowStringType.normal)
        {
            // A global setting can switch off all damage popups; while it is set, nothing is added
            // to HUDText.
            if (UIPanelWanJiaGongJu.HideBattleDamage)
            {
                return;
            }

            // The gradient is set before Add so that this popup uses the requested style.
            ChangeHudShowStringType(showStringType);
            _hUDText.Add(Content, Color.white, StayTime);
        }

        private void ChangeHudShowStringType(ShowStringType showStringType)
        {
            _currentShowStringType = showStringType;

            // A value with no case falls to default and leaves the previous gradient in place.
            switch (_currentShowStringType)
            {
                case ShowStringType.normal:
                    _hUDText.gradientTop = new Color(1f, 1f, 0.8117647f, 1f);
                    _hUDText.gradienBottom = new Color(1, 0.654902f, 0.34509805f);
                    break;
                case ShowStringType.ZhiLiao:
                    _hUDText.gradientTop = new Color(0.6392157f, 1f, 0.5529412f, 1f);
                    _hUDText.gradienBottom = new Color(0, 0.6784314f, 0.043137256f, 1);
                    break;
                case ShowStringType.Red:
                    _hUDText.gradientTop = new Color(1f, 0.4862745f, 0.4862745f, 1f);
                    _hUDText.gradienBottom = new Color(1, 0.27058825f, 0.27058825f, 1);
                    break;
                case ShowStringType.White:
                    _hUDText.gradientTop = Color.white;
                    _hUDText.gradienBottom = Color.white;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Blood jumps straight to the HP fraction while Blood_Back eases after it over Duration,
        /// so the gap between the two shows the damage just taken. The early return is needed
        /// because Unity cannot start a coroutine on an inactive GameObject; in that case only
        /// Blood is updated.
        /// </summary>
        public void RefreBloodAndNuQi()
        {
            float RealValue = Battle_Character.battle_Character_Info.GetHP_Percent;
            Blood.fillAmount = RealValue; //血量瞬间更改
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            SetUISpriteFillAnim(Blood_Back,RealValue, Duration); //血量缓慢变更
            // SP is read on a 0 to 100 scale: SP 40 gives a fill of 0.4, and anything above 100 is
            // clamped to 1 inside AnimateFillAmount.
            SetUISpriteFillAnim(NuQi,Battle_Character.battle_Character_Info.SP * 1f / 100, Duration);
            // The HuDun bar is fed HuDun set against final HP through DivideToFloat_Biginteger,
            // and the result is then clamped to 0..1.
            SetUISpriteFillAnim(HuDun,
                Battle_Character.battle_Character_Info.HuDun.DivideToFloat_Biginteger(
                    Battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(
                        PropertyTypeEnum.HP)), Duration);
        }

        /// <summary>
        /// Shows up to six Bad state entries as icons under EntryFrame_MTF.
        /// </summary>
        public void RefreshEntry()
        {
            // The icon list is built from EntryFrame_MTF's existing children the first time, and
            // again whenever it is empty.
            if (uIFrame_StateEntryShowsList == null || uIFrame_StateEntryShowsList.Count < 1)
            {
                uIFrame_StateEntryShowsList = new List<UIFrame_StateEntryShow>();
                uIFrame_StateEntryShowsList.AddChildToList(EntryFrame_MTF.transform);
            }

            List<EntryRecord> unitStateEntry =
                Battle_Character.battle_Character_Info._StateEntryList.FindAllGoodOrBad(EntryGoodBad.Bad);

            // Example: with 8 Bad entries only the first 6 are kept, so no more than six icons are
            // filled in.
            if (unitStateEntry.Count > 6)
            {
                unitStateEntry = unitStateEntry.Take(6).ToList();
            }

            uIFrame_StateEntryShowsList.LoadGrid_ToList_Count<UIFrame_StateEntryShow>(
                unitStateEntry.Count, "UIFrame_EntryShow", EntryFrame_MTF, null, 150);

            // Slots past the entry count are hidden, so icons left over from an earlier refresh
            // with more entries do not stay visible.
            for (int i = 0; i < uIFrame_StateEntryShowsList.Count; i++)
            {
                if (i < unitStateEntry.Count)
                {
                    uIFrame_StateEntryShowsList[i].SetThis(unitStateEntry[i]);
                }
                else
                {
                    uIFrame_StateEntryShowsList[i].gameObject.SetActive(false);
                }
            }
        }

        private void SetUISpriteFillAnim(UISprite uiSprite, float targetValue, float duration)
        {
            StartCoroutine(AnimateFillAmount(uiSprite, targetValue,duration));
        }

        /// <summary>
        /// Eases the fill from its current value to the target over duration seconds. Example:
        /// going from 1.0 to 0.6 with a duration of 0.5, at 0.25 s t is 0.5 and the fill is 0.8. If
        /// duration is zero or less, the loop is skipped and the target is set at once.
        /// </summary>
        private IEnumerator AnimateFillAmount(UISprite uiSprite, float targetValue, float duration)
        {
            // 确保targetValue在0到1之间
            targetValue = Mathf.Clamp01(targetValue);

            float startValue = uiSprite.fillAmount;
            float elapsedTime = 0f;

            while (elapsedTime < duration)
            {
                float t = elapsedTime / duration;
                float newValue = Mathf.Lerp(startValue, targetValue, t);
                uiSprite.fillAmount = newValue;

                // elapsedTime advances after the write, so the first frame shows the start value
                // and the last loop frame may stop short of the target; the assignment after the
                // loop closes that gap.
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            // 确保最终值是目标值
            uiSprite.fillAmount = targetValue;
        }

        /// <summary>
        /// Takes the same path as ShowString but accepts a number, defaults to the ZhiLiao gradient
        /// and uses no stay time.
        /// </summary>
        internal void ShowRecovery(float finalHuiFu, ShowStringType showStringType = ShowStringType.ZhiLiao)
        {
            if (UIPanelWanJiaGongJu.HideBattleDamage)
            {
                return;
            }

            ChangeHudShowStringType(showStringType);
            _hUDText.Add(finalHuiFu, Color.white, 0f);
        }
    }
}
