/*
 * Sizes a background sprite so it reaches the last visible element in a list, every frame and in
 * the editor too. Entries are checked from the end, and the first one with an active UIGrid or an
 * active UILabel sets the height and stops the scan. For a grid, the height is the grid's distance
 * from the origin, plus one cell per extra active child, plus OffSetY_Grid. For a label, it is the
 * label's distance plus its height plus OffSetY.
 */
using FrameWorkHelper;

using System.Collections.Generic;

using UI.FrameWork;

using UnityEngine;

namespace FrameWorkHelper
{
    [ExecuteInEditMode]
    public class PanelSetHeightFormLabel : MonoBehaviour
    {
        public UISprite TarGetBackSprite;
        public int OffSetY;
        public int OffSetY_Grid;
        public List<Transform> TarGetRemand;
        private float TarGetY;
        private void Update()
        {
            if (TarGetRemand.Count >= 1)
            {
                UIGrid _ugrid;
                UILabel _label;
                for (int i = TarGetRemand.Count - 1; i >= 0; i--)
                {
                    _ugrid = TarGetRemand[i].GetComponent<UIGrid>();
                    if (_ugrid != null && _ugrid.gameObject.activeInHierarchy)
                    {
                        // The distance is cut to a whole number before cells are added.
                        TarGetY = (int)Mathf.Abs(_ugrid.transform.localPosition.y);
                        int _wenzisize = 0;
                        for (int j = 0; j < _ugrid.transform.childCount; j++)
                        {
                            if (_ugrid.transform.GetChild(j).gameObject.activeInHierarchy)
                            {
                                _wenzisize++;
                            }
                        }
                        if (_wenzisize >= 1)
                        { 
                            // Example: a grid at y -200 with three active children, cellHeight 40
                            // and OffSetY_Grid 20 gives 200 + 80 + 20 = 300.
                            TarGetY += (_wenzisize - 1) * _ugrid.cellHeight;
                        }
                        TarGetY += OffSetY_Grid;
                        TarGetBackSprite.height = (int)TarGetY;
                        break;
                    }
                    // An entry whose grid is missing or inactive is then checked for a label.
                    _label = TarGetRemand[i].GetComponent<UILabel>();
                    if (_label != null && _label.gameObject.activeInHierarchy)
                    {
                        // Example: a label at y -150 with height 60 and OffSetY 10 gives 220.
                        TarGetBackSprite.height = (int)Mathf.Abs(_label.transform.localPosition.y) + _label.height + OffSetY;
                        break;
                    }
                }
            }
        }

    }
}
