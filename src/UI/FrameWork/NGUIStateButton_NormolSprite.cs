/*
 * Switches an NGUI button's normal sprite and default colour between two configured looks
 * according to a boolean state, and keeps that state in Cur_State.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class NGUIStateButton_NormolSprite : MonoBehaviour
    {
        [SerializeField]
        private UIButton TargetButton;

        [SerializeField]
        private string False_Sprote_Name;

        [SerializeField]
        private Color False_Sprote_Color;

        [SerializeField]
        private string True_Sprote_Name;

        [SerializeField]
        private Color True_Sprote_Color;

        public bool Cur_State;


        /// <summary>
        /// Can be overridden. Only normalSprite and defaultColor change; the hover and pressed
        /// settings keep their own values.
        /// </summary>
        public virtual void SetState(bool state)
        {
            Cur_State = state;

            if (state)
            {
                TargetButton.normalSprite = True_Sprote_Name;
                TargetButton.defaultColor = True_Sprote_Color;
            }
            else
            {
                TargetButton.normalSprite = False_Sprote_Name;
                TargetButton.defaultColor = False_Sprote_Color;
            }
        }


    }
}
