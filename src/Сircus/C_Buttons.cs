using UnityEngine;

namespace Сircus
{
    /// <summary>
    /// A tappable button; it stands for one button type.
    /// </summary>
    public class C_Buttons : MonoBehaviour
    {
        public C_Enums.me_ButtonType m_buttonType;

        public C_Enums.me_ButtonType f_Click()
        {
            return m_buttonType;
        }
    }
}
