/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
namespace SyviTec.UI
{
    using UnityEngine;
    using SyviTec.CharacterSystem;
    using SyviTec.PropSystem;

    public class UIBlock_AutoChangeEquipSetting : MonoBehaviour
    {
    }
}
