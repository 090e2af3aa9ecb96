/*
 * Shows one material cost: the prop's PinZhi frame and icon, the held amount over the required
 * amount in abbreviated form, and optionally the prop name with its level. Enough records whether
 * GameRecorder holds the required amount, picks the count color, and stays readable by other code
 * after SetData.
 */
using FrameWorkHelper;

using System.Numerics;
using UnityEngine;

using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_Object_MatCost : UIFrame_Object
    {
        [SerializeField]
        UILabel Prop_Name;

        [SerializeField]
        Color ManZuColor = Color.white;

        [SerializeField]
        Color Un_ManZuColor = Color.white;

        public bool Enough;

        protected override void SetData()
        {
            // A zero PropID leaves every field, Enough included, as it was. base.SetData is not
            // called on either path.
            if (CurProp.PropID != 0)
            {
                if (IconFrame != null)
                {
                    // The PinZhi_Level picks the frame sprite, so level 3 gives "lv3".
                    IconFrame.spriteName = string.Format("lv{0}", OverAllData_Controller.GetProp(CurProp.PropID).PinZhi_Level);
                }

                Icon.spriteName = OverAllData_Controller.GetProp(CurProp.PropID).IconName;

                BigInteger Cur_Nums = OverAllData_Controller.GameRecorder.GetPropNums(CurProp.PropID);
                Enough = OverAllData_Controller.GameRecorder.CheckPropEnough(CurProp);

                Nums.color = Enough ? ManZuColor : Un_ManZuColor;

                Nums.text = Cur_Nums.TranslateNumsToSuoXie() + "/" + CurProp.Nums.TranslateNumsToSuoXie();

                if (Prop_Name != null)
                {
                    Prop_Name.text = OverAllData_Controller.GetProp(CurProp.PropID).PropName;
                    if (OverAllData_Controller.GetProp(CurProp.PropID).ShowLv)
                    {

                        Prop_Name.text += string.Format("Lv{0}", OverAllData_Controller.GetProp(CurProp.PropID).PropLevel);
                    }
                }

            }

        }

    }
}
