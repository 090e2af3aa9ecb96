/*
 * Serializable record of one arena match: winner and loser IDs, the win flag and score change;
 * Show is true only when the loser ID is 1.
 */
using System;
using UnityEngine;

namespace SyviTec.JingJiSystem
{
	[Serializable]
	public class JingJIBattleRecord
	{
        public JingJIBattleRecord(int win_id,int lose_id,bool winOrLase,int Jifen)
		{
			WinerID = win_id;
			LoserID = lose_id;
			Win = winOrLase;
			JiFenChange = Jifen;
			Show = LoserID == 1;
		}

		public int WinerID;

		public int LoserID;

		public bool Win;

		public int JiFenChange;

        public bool Show;
    }
}
