/*
 * A number picker that keeps CurValue inside [MinCount, MaxCount] and mirrors it into a text
 * input. Awake wires the input's change event and the +1, -1, max and min buttons. Every path ends
 * in one of the two ChangeCurValue overloads, which clamp the value and write it back to the
 * input. Callers set the range with SetThis, a SetThisFrame variant or RefreshByMax before they
 * read CurValue.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlock_ChooseNums : MonoBehaviour
    {
        public int MinCount = 0;
        public int MaxCount = 0;

        [SerializeField]
        private UIInput UIInput;

        [SerializeField]
        private GameObject Add_1;
        [SerializeField]
        private GameObject Reduce_1;
        [SerializeField]
        private GameObject Max_Button;
        [SerializeField]
        private GameObject Min_Button;

        public int CurValue = 0;
        private void Awake()
        {
            // The delegate names OnSubmit by string, so renaming that method silently breaks
            // typing into the field.
            this.UIInput.onChange.Add(new EventDelegate(this, "OnSubmit"));
            UIEventListener.Get(Add_1.gameObject).onClick = (GameObject a) =>
            {
                ChangeCurValue(CurValue + 1);
            };
            UIEventListener.Get(Reduce_1.gameObject).onClick = (GameObject a) =>
            {
                ChangeCurValue(CurValue - 1);
            };
            UIEventListener.Get(Max_Button.gameObject).onClick = (GameObject a) =>
            {
                ChangeCurValue(true);
            };
            UIEventListener.Get(Min_Button.gameObject).onClick = (GameObject a) =>
            {
                ChangeCurValue(false);
            };
        }
        /// <summary>
        /// 设置当前的可选数量, 就是看看玩家有多少就有多少.
        /// </summary>
        public void SetThis(int PropID)
        {
            // The stock is a BigInteger and is cut to int.MaxValue - 1 so the cast below cannot
            // overflow; SetThisFrame then caps it at 9999999. A stock of 0 gives Min 1 above Max
            // 0, so both become 0 and CurValue is 0.
            System.Numerics.BigInteger PropNmus = OverAllData_Controller.GameRecorder.GetPropNums(PropID);
            if (PropNmus > int.MaxValue - 1)
            {
                PropNmus = new System.Numerics.BigInteger(int.MaxValue - 1);
            }
            SetThisFrame(1, (int)PropNmus, true);
        }
        public void SetThisFrame(int Min, int Max, bool MaxChoose = false)
        {
            MinCount = Min;
            MaxCount = Max;
            if (MaxCount > 9999999)
            {
                MaxCount = 9999999;
            }
            // An empty or inverted range collapses to 0..0, so CurValue becomes 0 instead of
            // leaving Min above Max.
            if (MinCount > MaxCount)
            {
                MinCount = MaxCount = 0;
            }
            if (MaxChoose)
            {
                ChangeCurValue(true);
            }
            else
            {
                ChangeCurValue(false);
            }
        }
        /// <summary>
        /// Behaves like SetThisFrame, but with a cap ten times larger, 99999999.
        /// </summary>
        public void SetThisFrame_1(int Min, int Max, bool MaxChoose)
        {
            MinCount = Min;
            MaxCount = Max;
            if (MaxCount > 99999999)
            {
                MaxCount = 99999999;
            }
            if (MinCount > MaxCount)
            {
                MinCount = MaxCount = 0;
            }
            if (MaxChoose)
            {
                ChangeCurValue(true);
            }
            else
            {
                ChangeCurValue(false);
            }
        }
        /// <summary>
        /// Applies no cap and no Min &gt; Max check. ChangeCurValue tests Min first and Max last,
        /// so with an inverted range such as Min 5 and Max 2 any default ends at 2.
        /// </summary>
        public void SetThisFrame(int Min, int Max, int Default)
        {
            MinCount = Min;
            MaxCount = Max;
            ChangeCurValue(Default);
        }
        /// <summary>
        /// Keeps the current value and only re-clamps it to the new range. Example: CurValue 8 with
        /// a new Max of 5 becomes 5.
        /// </summary>
        public void RefreshByMax(int Min, int Max)
        {
            MinCount = Min;
            MaxCount = Max;
            if (MaxCount > 9999999)
            {
                MaxCount = 9999999;
            }
            if (MinCount > MaxCount)
            {
                MinCount = MaxCount = 0;
            }
            ChangeCurValue(CurValue);
        }
        private void ChangeCurValue(int TargetValue)
        {
            CurValue = TargetValue;
            if (CurValue < MinCount) { CurValue = MinCount; }
            if (CurValue > MaxCount) { CurValue = MaxCount; }
            UIInput.value = CurValue.ToString();
        }
        private void ChangeCurValue(bool Max)
        {
            // These clamps only change the result when Min exceeds Max, which the
            // SetThisFrame(int, int, int) overload allows.
            CurValue = (Max) ? MaxCount : MinCount;
            if (CurValue < MinCount) { CurValue = MinCount; }
            if (CurValue > MaxCount) { CurValue = MaxCount; }
            UIInput.value = CurValue.ToString();
        }
        private void OnSubmit()
        {
            // Typed text is clamped like a button press. Example: typing 500 with Max 20 rewrites
            // the field to 20.
            ChangeCurValue(FrameWorkHelper.ToolClass.ConvertStringToInt(UIInput.value, 1));
        }
    }
}
