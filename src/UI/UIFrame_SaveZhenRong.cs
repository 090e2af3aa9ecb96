/*
 * One saved-lineup slot: binds a record, shows its member heads and combat power, and wires three
 * buttons to the record's save, use and clear actions. The buttons read CurData when clicked, so
 * they act on whatever record the last SetThisFrame bound.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_SaveZhenRong : MonoBehaviour
    {
        Save_ZhenRong_Record CurData;

        [SerializeField]
        List<UIFrame_SyviTecHead_SaveZhenRong> uIFrame_SyviTecHead_SaveZhenRongsList;
        public UILabel ZhanLi;
        public GameObject Save;
        public GameObject Load;
        public GameObject Delect;

        private void Awake()
        {
            UIEventListener.Get(Save.gameObject).onClick = a =>
            {
                CurData.SaveZhenRong();
            };

            UIEventListener.Get(Load.gameObject).onClick = a =>
            {
                CurData.UseZhenRong();
            };

            UIEventListener.Get(Delect.gameObject).onClick = a =>
            {
                CurData.ClearZhenRong();
            };
        }

        public void SetThisFrame(Save_ZhenRong_Record save_ZhenRong_Record)
        {
            CurData = save_ZhenRong_Record;
            for (int i = 0; i < uIFrame_SyviTecHead_SaveZhenRongsList.Count; i++)
            {
                // Head i takes ZhenRong[i], so the record's lineup must have at least as many
                // entries as there are head frames.
                uIFrame_SyviTecHead_SaveZhenRongsList[i].SetThisFrame(CurData.ZhenRong[i]);
            }

            ZhanLi.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(CurData.GetZhanLi());

            // When CheckZhenRong is false only Save is shown; when true, Load and Delect are shown
            // instead.
            Save.gameObject.SetActive(!save_ZhenRong_Record.CheckZhenRong());
            Load.gameObject.SetActive(save_ZhenRong_Record.CheckZhenRong());
            Delect.gameObject.SetActive(save_ZhenRong_Record.CheckZhenRong());
        }
    }
}
