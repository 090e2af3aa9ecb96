/*
 * Serializable base for battle characters that holds a stat manager and a list of battle entries
 * keyed by entry name. Initail_Data must run before the entry methods, because it builds the
 * NPC-initialised BattleData_Manager and the empty BattleEntry list they use. GetDropProp forwards
 * to Only_GetDropProp, which returns an empty list here and which subclasses override.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
using FrameWorkHelper;


namespace SyviTec.CharacterSystem
{
    [System.Serializable]
	public class Character : IIndexID
    {
        public int _id;

        public int ID { get => _id; set => _id = value; }
        public int Level { get; }
        public virtual Sprite LiHui { get; }
        public BattleData_Manager BattleData_Manager;

        public List<EntryRecord> BattleEntry;
        public virtual void Initail_Data()
        {
            this.BattleData_Manager = new BattleData_Manager();
            this.BattleData_Manager.Initail_NPC();


            this.BattleEntry = new List<EntryRecord>();
        }
        public virtual void AddTimer(float Timer)
        {
           
        }

        /// <summary>
        /// If an entry with the same EntryNameEnum exists, the incoming level is added to it;
        /// otherwise a copy is stored. Example: adding level 1 and then level 2 of one name leaves
        /// one record at level 3.
        /// </summary>
        public void AddEntry(EntryRecord entryRecord)
        {
            foreach (var item in BattleEntry)
            {
                if (item.EntryNameEnum == entryRecord.EntryNameEnum)
                {
                    item.Level += entryRecord.Level;
                    return;
                }
            }
            BattleEntry.Add(entryRecord.CopyNew());
        }

        /// <summary>
        /// Lowers the matching record by the given level and drops it at zero or below. The return
        /// right after Remove stops the foreach from continuing over the changed list. A name with
        /// no match is ignored.
        /// </summary>
        public void RemoveEntry(EntryRecord entryRecord)
        {
            foreach (var item in BattleEntry)
            {
                if (item.EntryNameEnum == entryRecord.EntryNameEnum)
                {
                    item.Level -= entryRecord.Level;

                    if(item.Level <= 0)
                    {
                        BattleEntry.Remove(item);
                    }
                    return;
                }
            }
        }

        public virtual List<PropRecorder> GetDropProp()
        {
            return Only_GetDropProp();
        }

        public virtual List<PropRecorder> Only_GetDropProp()
        {
            return new List<PropRecorder>();
        }



        internal virtual void TrrigerForeBattle(Battle_Character item)
        {
        }
    }
}
