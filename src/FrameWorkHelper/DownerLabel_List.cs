/*
 * Keeps this object just below the last active label in a list, recomputing its position every
 * frame, in edit mode as well.
 */
using FrameWorkHelper;

using System.Collections.Generic;

using UI.FrameWork;

using UnityEngine;

namespace FrameWorkHelper
{
    [ExecuteInEditMode]
    public class DownerLabel_List : MonoBehaviour
    {
        public List<UILabel> TarGetLabel;
        public int OffSetY;

        private void Update()
        {
            if (TarGetLabel.Count >= 1)
            {
                for (int i = TarGetLabel.Count - 1; i >= 0; i--)
                {
                    if (TarGetLabel[i].gameObject.activeInHierarchy)
                    {
                        // Y becomes that label's y minus its height plus OffSetY, and x and z
                        // stay. Example: label y -100, height 40 and OffSetY -10 give -150.
                        transform.localPosition = new Vector3(transform.localPosition.x, TarGetLabel[i].transform.localPosition.y - TarGetLabel[i].height + OffSetY, transform.localPosition.z);
                        break;
                    }
                }
            }
        }
    }
}
