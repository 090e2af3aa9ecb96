/*
 * Shows a Property_Recorder as its localized name and abbreviated value, adding "%" when Percent
 * is set. SetThisLabel activates the object and stores the recorder before SetData reads it, and
 * SetData hides both UpSp and DownSp.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UILabel_PropertyShow : MonoBehaviour
    {
        Property_Recorder Cur_Property;

        [SerializeField]
        UILabel PropertyName;

        [SerializeField]
        UILabel PropertVale;

        [SerializeField]
        GameObject UpSp;

        [SerializeField]
        GameObject DownSp;

        public void SetThisLabel(Property_Recorder property_Recorder)
        {
            this.gameObject.SetActive(true);
            Cur_Property = property_Recorder;
            SetData();
        }

        void SetData()
        {
            PropertyName.text = TextHelper.GetTureText(Cur_Property.PropertyTypeEnum.ToString());
            PropertVale.text = Cur_Property.Value.TranslateNumsToSuoXie() + "";
            if (Cur_Property.Percent)
            {
                PropertVale.text += "%";
            }


            UpSp.gameObject.SetActive(false);
            DownSp.gameObject.SetActive(false);

        }


    }
}
