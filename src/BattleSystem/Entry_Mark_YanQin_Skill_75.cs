/*
 * While the holder has this mark, incoming damage is split when some character in
 * Target.GetCha_Dead_Alive() holds Skill_75. Damage is passed by ref, so the halved value is what
 * the caller goes on to apply to the holder. The Skill_75 holder loses HP equal to that halved
 * amount, or a tenth of it with Skill_1049.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Mark_YanQin_Skill_75 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_75;

        public override void WhenBeDamage(EntryRecord entryRecord, Battle_Character Target, ref BigInteger Damage, Damage_Recorder damage_Recorder = null)
        {
            base.WhenBeDamage(entryRecord, Target, ref Damage, null);
            List<Battle_Character> _List = Target.GetCha_Dead_Alive();
            if( _List != null && _List.Count >0)
            {
                Battle_Character _Finder = _List.Find(a => EntryTrriger.GetEntryLevel(a.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_75) > 0);
                // Damage of 0 or 1 skips the split, so the holder takes it unchanged and the
                // finder loses nothing.
                if(_Finder != null && Damage >1)
                {
                    // BigInteger division truncates. For example, 7 becomes 3: the holder takes 3
                    // and the finder loses 3.
                    Damage /= 2;
                    if(Damage < 1)
                    {
                        Damage = 1;
                    }
                    //承受攻击
                    BigInteger Finaldamage = Damage;
                    //神通特性
                    if (EntryTrriger.GetEntryLevel(_Finder.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1049) > 0)
                    {
                        // Example: a halved 3 becomes 3/10 = 0, so small hits cost the finder
                        // nothing.
                        Finaldamage /= 10;
                       
                      
                    }
                    _Finder.battle_Character_Info.ReduceHP(Finaldamage);
                }
            }
        }
    }





}
