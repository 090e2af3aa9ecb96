/*
 * Shows one property of a Character: its final value in abbreviated form, with "%" added when the
 * property's config sets Percent, and its name localized by the enum's name.
 */
using FrameWorkHelper;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_PropertyShow_Humand : MonoBehaviour, IUIFrame
    {

        [SerializeField]
        PropertyTypeEnum CurrentProperty;

        Character Cur_NPC;

        [SerializeField]
        UILabel Value;

        [SerializeField]
        UILabel Property_Name;

        public void SetThisFrame_0(object target)
        {

        }

        public void SetThisFrame(Character character_NPC)
        {
            Cur_NPC = character_NPC;

            // The value is computed from the same character's data passed as the second argument.
            Value.text = Cur_NPC.BattleData_Manager.GetFinalValue(CurrentProperty, Cur_NPC).TranslateNumsToSuoXie() + "";

            if (ConfigDataControllerCenter.Instance.GetPropertySetting(CurrentProperty).Percent)
            {
                Value.text += "%";
            }


            Property_Name.text = TextHelper.GetTureText(CurrentProperty.ToString());
        }

        /// <summary>
        /// Switches to Property before filling the frame. The one-argument overload uses the
        /// property set in the inspector.
        /// </summary>
        public void SetThisFrame(Character character_NPC, PropertyTypeEnum Property)
        {
            CurrentProperty = Property;
            Property_Name.text = TextHelper.GetTureText(CurrentProperty.ToString());
            SetThisFrame(character_NPC);
        }




    }


}
