/*
 * Stores one applied entry's saved state: name, level and remaining rounds. GetReflection turns it
 * into behaviour by creating the type named "SyviTec.BattleSystem.Entry_" plus the enum name, so
 * ZhenFa_7 resolves to Entry_ZhenFa_7.
 */
using System;
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    [Serializable]
    public class EntryRecord
    {
        public EntryNameEnum EntryNameEnum;
        public int Level;
        public int StayRound;

        public EntryRecord()
        {
        }

        public EntryRecord(EntryNameEnum entryNameEnum, int Lv, int STAY = 0)
        {
            EntryNameEnum = entryNameEnum;
            Level = Lv;
            StayRound = STAY;
        }

        /// <summary>
        /// Gives each holder a separate object, so a change to one character's Level or StayRound
        /// leaves the other copies untouched.
        /// </summary>
        public EntryRecord CopyNew()
        {
            return new EntryRecord(EntryNameEnum, Level, StayRound);
        }

        public EntryMotherClass GetReflection()
        {
            return ReflectionClasstFactory.CreatReflectionClassObject<EntryMotherClass>($"SyviTec.BattleSystem.Entry_{EntryNameEnum.ToString()}", true);
        }
    }
}
