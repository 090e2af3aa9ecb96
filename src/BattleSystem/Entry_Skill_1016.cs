/*
 * Only reports its EntryName, Skill_1016. It overrides no battle hook, so every hook falls through
 * to EntryMotherClass.
 */
using SyviTec.CharacterSystem;
using SyviTec.DataSystem;

namespace SyviTec.BattleSystem
{
    public  class Entry_Skill_1016:EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get
            {
                return EntryNameEnum.Skill_1016;
            }
        }




    }
}
