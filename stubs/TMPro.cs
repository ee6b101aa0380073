// Sustituto de TextMesh Pro, no TextMesh Pro: solo lo que llaman los scripts de src/.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text;
    }
}
