/*
 * Skill record loaded from config. Its effect recorders are applied to a character through their
 * reflection classes when the skill is added, reversed when it is removed, and joined into a
 * display string.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.SkillSystem
{
    [Serializable]
    public class Skill : IIndexID
    {
        public int skill_ID;
        public List<EffectRecoder> effectRecoders;
        public int ID { get => skill_ID; set => skill_ID = value; }

        public string Name
        {
            get
            {
                return TextHelper.GetTureText($"Skill_Name_{skill_ID}");
            }
        }

        /// <summary>
        /// Calls TrrigerDaily on each recorder's reflection class in list order. RemoveSkill
        /// mirrors this with ReverseTrriger, so both need effectRecoders set and unchanged between
        /// the calls.
        /// </summary>
        public void AddSkill(Character character)
        {
            foreach (var item in this.effectRecoders)
            {
                item.GetReflectionClass().TrrigerDaily(character, item);
            }
        }

        public void RemoveSkill(Character character)
        {
            foreach (var item in this.effectRecoders)
            {
                item.GetReflectionClass().ReverseTrriger(character, item);
            }
        }

        public string GetUseEffect()
        {
            string text = "";
            for (int i = 0; i < this.effectRecoders.Count; i++)
            {
                // Recorders with EffectNameEnum 0 add no text. A comma follows each included entry
                // except the one at the final index of effectRecoders.
                if (this.effectRecoders[i].EffectNameEnum != 0)
                {
                    text += this.effectRecoders[i].GetReflectionClass().GetUseEffect_1(this.effectRecoders[i]);

                    if (i != this.effectRecoders.Count - 1)
                    {
                        text += ",";
                    }
                }
            }
            return text;
        }
    }
}
