/*
 * Rolls a breakthrough bonus. The grade (PinZhi) is chosen at random unless one is given, and the
 * bonus is a ChangeBattleProperty effect whose amount grows with level and is multiplied by the
 * grade's factor from GetPinZhiAddition. Trriger applies that effect to character 1 in
 * OverAllData_Controller.Cha_Dic.
 */
using System;
using SyviTec.PropSystem;
using static SyviTec.ConfigDataControllerCenter;

namespace SyviTec.CharacterSystem
{
    [Serializable]
    public class TuPoData
    {
        public int PinZhi;
        public EffectRecoder EffectRecoder;
        public TuPoData(PropertyTypeEnum propertyTypeEnum,int Level,int PPPinZhi=0)
        {
            Initail(propertyTypeEnum,Level,PPPinZhi);
        }

        private void Initail(PropertyTypeEnum propertyTypeEnum, int Level,int PPPinZhi=0)
        {
            // Unity's integer Range excludes its maximum, so the roll is 1 to 1000. Rolls 1–679
            // give grade 1 (67.9%), 680–879 grade 2 (20%), 880–969 grade 3 (9%) and 970–1000 grade
            // 4 (3.1%). A nonzero PPPinZhi skips the roll, but the number is still drawn.
            int Random = UnityEngine.Random.Range(1, 1001);
            PinZhi = PPPinZhi;
            if (PinZhi == 0)
            {
                
                if (Random < 680)
                {
                    PinZhi = 1;
                }
                else if (Random < 880)
                {
                    PinZhi = 2;
                }
                else if (Random < 970)
                {
                    PinZhi = 3;
                }
                else
                {
                    PinZhi = 4;
                }
            }
            if (propertyTypeEnum==PropertyTypeEnum.Speed||propertyTypeEnum==PropertyTypeEnum.Lucky)
            {
                // Speed and Lucky get 2 plus a truncated 4*Level*factor, with false as the last
                // argument. Level 3 at grade 2 gives 2+(int)15 = 17.
                EffectRecoder = new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)propertyTypeEnum, (long)(2+(int)(4 * Level*GetPinZhiAddition())), 0, false);
            }
            else
            {
                // Other stats get (8+4*(Level-1))*factor, with true as the last argument. Level 3
                // at grade 3 gives 16*1.5 = 24.
                EffectRecoder = new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (long)propertyTypeEnum, (long)((8+4*(Level-1))*GetPinZhiAddition()), 0, true);

            }
        }

        /// <summary>
        /// Clamps PinZhi into 0 to 4 and writes the clamped value back. Grades 1, 2 and 3 map to 1,
        /// 1.25 and 1.5, while 4 and 0 both map to 1.75.
        /// </summary>
        public double GetPinZhiAddition()
        {
            if (PinZhi > 4)
            {
                PinZhi = 4;
            }
            if (PinZhi < 0)
            {
                PinZhi = 0;
            }
            if (PinZhi == 1)
            {
                return 1;
            }
            if (PinZhi == 2)
            {
                return 1.25;
            }
            if (PinZhi == 3)
            {
                return 1.5;
            }
            return 1.75;
        }

        public void Trriger()
        {
            EffectRecoder.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1], EffectRecoder);
        }
    }
}
