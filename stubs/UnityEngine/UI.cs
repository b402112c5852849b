// Stand-in for Unity's UI and event types: only the members that the scripts in src/ use.
// A Text shows its changes as lines on standard output.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        private string value = "";

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                Debug.Log(gameObject.name + " text: " + value);
            }
        }
    }

    public class Button : MonoBehaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
